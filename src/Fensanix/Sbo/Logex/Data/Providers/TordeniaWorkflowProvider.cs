/*
 * Gives TordeniaWorkflow a provider built on the shared base with the InternalKey column name, and
 * finds a workflow by its Name column through the base's column lookup.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;
using Fensanix.Sbo.Logex.Data.BusinessObjects;

namespace Fensanix.Sbo.Logex.Data.Providers
{
    public class TordeniaWorkflowProvider : TordeniaDbBOProvider<TordeniaWorkflow>
    {
        public TordeniaWorkflowProvider(TordeniaDbConnection conn)
            : base(conn, TordeniaDataInternalKeyColumnsV2Table.Columns.InternalKey.NAME)
        {
        }

        public TordeniaWorkflow GetWorkflowByName(string name) => GetBOByColumn("Name", name);
    }
}
