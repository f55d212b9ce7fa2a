// Stand-in for the HMI's controller model: it keeps the commands that the plug-ins invoke, in
// order, where the host reads them, instead of sending them to the controller.
namespace BelneVel.KRCModel
{
    using System.Collections.Generic;

    public class KrcModel
    {
        public static KrcModel Instance { get; } = new KrcModel();

        public Commands Commands { get; } = new Commands();
    }

    public class Commands
    {
        public List<ModulProcIdentifyer> Invoked { get; } = new List<ModulProcIdentifyer>();

        public void Invoke(ModulProcIdentifyer command)
        {
            Invoked.Add(command);
        }

        /// <summary>
        /// Runs procedure procID of the named module with its parameter list.
        /// </summary>
        public class ModulProcIdentifyer
        {
            public ModulProcIdentifyer(string moduleName, short procID, string parameterList)
            {
                ModuleName = moduleName;
                ProcID = procID;
                ParameterList = parameterList;
            }

            public string ModuleName { get; }

            public short ProcID { get; }

            public string ParameterList { get; }
        }
    }
}
