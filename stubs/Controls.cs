// Stand-ins for the gripper and simulation ActiveX controls and their interop interfaces. The
// controls are devices here: each keeps the calls it gets, with their arguments, in Calls and
// stores its properties.
namespace PrimaryInterOp
{
    using System.Collections.Generic;

    public interface _DControl
    {
        void InitOCX();
        void ExitOCX();
        short ModulProc(short procID, string parameterList);
        void IncParam(short nIndex, bool bPlus, short nStep);
        void NewConDB();
        void NewLanguage();
        short LogLevel { get; set; }
        uint BackColor { get; set; }
        short UserMode { get; set; }
        int DefaultWidth { get; }
    }

    public abstract class ControlStandIn : _DControl
    {
        public List<string> Calls { get; } = new List<string>();

        public short LogLevel { get; set; }

        public uint BackColor { get; set; }

        public short UserMode { get; set; }

        public int DefaultWidth
        {
            get { return 400; }
        }

        public void InitOCX()
        {
            Calls.Add("InitOCX");
        }

        public void ExitOCX()
        {
            Calls.Add("ExitOCX");
        }

        public short ModulProc(short procID, string parameterList)
        {
            Calls.Add("ModulProc " + procID + " " + parameterList);
            return 0;
        }

        public void IncParam(short nIndex, bool bPlus, short nStep)
        {
            Calls.Add("IncParam " + nIndex + " " + bPlus + " " + nStep);
        }

        public void NewConDB()
        {
            Calls.Add("NewConDB");
        }

        public void NewLanguage()
        {
            Calls.Add("NewLanguage");
        }
    }
}

namespace PrimaryInterOp.Greifer
{
    using System.Runtime.InteropServices;

    public interface _DGreifer : _DControl { }

    public interface _DGreiferEvents
    {
        void GripperChanged();
    }

    [Guid("111fca03-2356-11d0-b404-00a0246aeb18")]
    public class GreiferClass : ControlStandIn, _DGreifer { }
}

namespace PrimaryInterOp.Simulate
{
    using System.Runtime.InteropServices;

    public interface _DSimulate : _DControl { }

    public interface _DSimulateEvents { }

    [Guid("3722b783-e3cc-11d0-bb6f-0020aff24357")]
    public class SimulateClass : ControlStandIn, _DSimulate { }
}
