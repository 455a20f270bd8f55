using System;
using System.Configuration;

namespace Cyleno.Endpoint.Tray.Core
{
    /// <summary>
    /// Connection to the endpoint agent service. The agent is the type the "EndpointAgent"
    /// setting names (default: the agent of Cyleno.EndpointAgent.dll beside the program).
    /// </summary>
    public sealed class EndpointServicesController : IDisposable
    {
        /// <summary>
        /// This is used when the EndpointAgent app setting is empty or absent.
        /// </summary>
        private const string DefaultAgentType = "Cyleno.EndpointAgent.CEndpointAgent, Cyleno.EndpointAgent";

        private readonly IEndpointAgent m_agent;
        private readonly Exception m_connectError;

        public readonly EndpointManagement EndpointManagement;
        public readonly ProductUpdater ProductUpdater;

        public EndpointServicesController()
        {
            // A failure to load or create the agent is kept rather than thrown, so the controller
            // is still built. It later surfaces as the inner exception from VerifyService.
            try
            {
                string typeName = ConfigurationManager.AppSettings["EndpointAgent"];
                Type type = Type.GetType(string.IsNullOrEmpty(typeName) ? DefaultAgentType : typeName, true);
                m_agent = (IEndpointAgent)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                m_connectError = ex;
            }
            EndpointManagement = new EndpointManagement(this);
            ProductUpdater = new ProductUpdater(this);
        }

        /// <summary>
        /// Every access checks the service first, so callers never receive a null agent.
        /// </summary>
        internal IEndpointAgent Agent
        {
            get
            {
                VerifyService();
                return m_agent;
            }
        }

        public bool CheckService()
        {
            // A failed creation and a stopped agent both give false here.
            return m_agent != null && m_agent.IsRunning;
        }

        public void VerifyService()
        {
            if (!CheckService())
                throw new InvalidOperationException("Cyleno Endpoint Backup service is not running.", m_connectError);
        }

        public void Dispose()
        {
            var disposable = m_agent as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}
