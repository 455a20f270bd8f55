namespace Cyleno.Endpoint.Tray.Core
{
    /// <summary>The option store of the endpoint agent.</summary>
    public sealed class EndpointManagement
    {
        private readonly EndpointServicesController m_controller;

        internal EndpointManagement(EndpointServicesController controller)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Both calls go through Agent, which throws InvalidOperationException when the agent
        /// service is not running.
        /// </summary>
        public string GetOption(string name)
        {
            return m_controller.Agent.GetOption(name);
        }

        public void SetOption(string value, string name, string userName)
        {
            m_controller.Agent.SetOption(value, name, userName);
        }
    }
}
