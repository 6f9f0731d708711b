using System.Threading.Tasks;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace JalvoVan.ERP.DRH.ServicesWrapper.ServiceVencimentos
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceVencimentos.IVencimentos")]
    public interface IVencimentos
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVencimentos/GetReportFichaVencimento", ReplyAction="http://tempuri.org/IVencimentos/GetReportFichaVencimentoResponse")]
        byte[] GetReportFichaVencimento(int anoInicio, int mesInicio, int anoFim, int mesFim, R_ListaContratos[] listaContratos);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVencimentos/GetReportFichaVencimento", ReplyAction="http://tempuri.org/IVencimentos/GetReportFichaVencimentoResponse")]
        System.Threading.Tasks.Task<byte[]> GetReportFichaVencimentoAsync(int anoInicio, int mesInicio, int anoFim, int mesFim, R_ListaContratos[] listaContratos);
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough()]
    public class VencimentosClient : System.ServiceModel.ClientBase<IVencimentos>, IVencimentos
    {
        
        public VencimentosClient()
        {
        }
        
        public VencimentosClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public VencimentosClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public VencimentosClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public VencimentosClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public byte[] GetReportFichaVencimento(int anoInicio, int mesInicio, int anoFim, int mesFim, R_ListaContratos[] listaContratos)
        {
            return base.Channel.GetReportFichaVencimento(anoInicio, mesInicio, anoFim, mesFim, listaContratos);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportFichaVencimentoAsync(int anoInicio, int mesInicio, int anoFim, int mesFim, R_ListaContratos[] listaContratos)
        {
            return base.Channel.GetReportFichaVencimentoAsync(anoInicio, mesInicio, anoFim, mesFim, listaContratos);
        }
    }
}
