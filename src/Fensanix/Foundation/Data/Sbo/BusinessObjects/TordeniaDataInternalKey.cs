using System;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects
{
    public class TordeniaDataInternalKey : IDisposable
    {
        [SboColumnDefinition(TordeniaDataInternalKeyColumnsV2Table.Columns.InternalKey.NAME)]
        public int InternalKey { get; set; }

        public virtual void Dispose() => GC.SuppressFinalize(this);
    }
}
