/*
 * Stores a contract identifier and a contract date in the endpoint service options. Both strings
 * are UTF-8 encoded, encrypted with local-machine protected data and Base64-encoded. After waiting
 * for the service to respond, they are written as the ContractId and ContractDate options under
 * the manager's user name.
 */
using System;
using System.Diagnostics.Contracts;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ContractSetter : IPerformer
    {
        private readonly LogScope Log = LogScope.TypePrefix<ContractSetter>();

        [NotNull]
        private readonly ExecutionManager _executionManager;

        [NotNull]
        private readonly SetContractExecutionArgs _executionArgs;

        public ContractSetter([NotNull] ExecutionManager executionManager)
        {
            Log.Message("Initialization.");
            _executionManager = executionManager.CheckArgumentNullException("executionManager");

            _executionArgs = (SetContractExecutionArgs)_executionManager.Parameters;
        }

        public void Perform()
        {
            Log.Message("Performing...");
            _executionManager.CheckStopHandle();

            string contractId64;
            string contractDate64;

            // Encryption happens before the service wait. A null argument, which Encoding.GetBytes
            // rejects with ArgumentNullException, or an encryption failure therefore stops the run
            // without touching the service.
            using (var encryptor = new ProtectedDataEncryptor(DataProtectionScope.LocalMachine))
            {
                contractId64 = Convert.ToBase64String(encryptor.Encrypt(Encoding.UTF8.GetBytes(_executionArgs.ContractId)));
                contractDate64 = Convert.ToBase64String(encryptor.Encrypt(Encoding.UTF8.GetBytes(_executionArgs.ContractDate)));
            }

            using (var servicesController = new EndpointServicesController())
            {
                int i = 0;
                // Same wait as the other performers: up to 15 two-second sleeps, about 30 seconds,
                // after which VerifyService is called whatever CheckService last returned.
                while (!servicesController.CheckService() && (i++ < 15))
                {
                    Thread.Sleep(2000);
                    Log.Message("Waiting for services...");
                }
                servicesController.VerifyService();

                servicesController.EndpointManagement.SetOption(contractId64, "ContractId", _executionManager.UserName);
                servicesController.EndpointManagement.SetOption(contractDate64, "ContractDate", _executionManager.UserName);
            }
            Log.Message("Operation completed successfully.");
        }
    }
}
