using Fensanix.Foundation.Data.Sbo.Attributes;

namespace Fensanix.Sbo.Logex.Data.BusinessObjects
{
    public class TordeniaWorkflowScript : TordeniaWorkflow
    {
        public TordeniaWorkflowScript()
        {
            ObjType = "TORDENIA_WFSC";
        }

        [SboColumnDefinition("ExecutionType")]
        public string ExecutionType { get; set; }

        [SboColumnDefinition("Source")]
        public string Source { get; set; }
    }
}
