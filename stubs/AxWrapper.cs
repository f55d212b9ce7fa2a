// Stand-in for the HMI's ActiveX wrapper base. There is no COM here, so InitOCX creates the
// control itself: the class of this assembly whose [Guid] is the wrapper's CLSID.
namespace BelneVel.AxWrapper
{
    using System;
    using System.Windows.Forms;
    using BelneVel.KRCModel;
    using BelneVel.PlugIn;

    public abstract class AxEventMulticasterBase
    {
        protected AxWrapperBase parent;

        protected AxEventMulticasterBase(AxWrapperBase parent)
        {
            this.parent = parent;
        }
    }

    public abstract class AxWrapperBase : AxHost
    {
        private readonly Guid clsid;
        private object ocx;
        protected AxHost.ConnectionPointCookie cookie;
        protected KrcModel krcModel = KrcModel.Instance;

        protected AxWrapperBase(string clsid, DispMode displayState, CmdBarMode commandBarMode)
            : base(clsid)
        {
            this.clsid = new Guid(clsid);
            DisplayState = displayState;
            CommandBarMode = commandBarMode;
        }

        public DispMode DisplayState { get; }

        public CmdBarMode CommandBarMode { get; }

        public event EventHandler ShowRequest;

        public event EventHandler CloseRequest;

        protected abstract void _InitOCX();
        protected abstract void _ExitOCX();
        protected abstract short _ModulProc(short procID, string parameterList);
        protected abstract void _IncParam(short nIndex, bool bPlus, short nStep);
        protected abstract void _NewConDB();
        protected abstract void _NewLanguage();
        protected abstract short _LogLevel { get; set; }
        protected abstract uint _BackColor { get; set; }
        protected abstract short _UserMode { get; set; }
        protected abstract int _DefaultWidth { get; }

        /// <summary>
        /// This hides AxHost.GetOcx rather than overriding it, so only calls through an
        /// AxWrapperBase reference reach it. It returns the object InitOCX made, or null before
        /// InitOCX; AxHost's own GetOcx returns the ActiveX instance it created.
        /// </summary>
        public new object GetOcx()
        {
            return ocx;
        }

        public void InitOCX()
        {
            if (ocx == null)
            {
                ocx = Activator.CreateInstance(Array.Find(typeof(AxWrapperBase).Assembly.GetTypes(), type => type.GUID == clsid));
                AttachInterfaces();
            }
            _InitOCX();
        }

        public void ExitOCX()
        {
            _ExitOCX();
        }

        public short ModulProc(short procID, string parameterList)
        {
            return _ModulProc(procID, parameterList);
        }

        public void IncParam(short nIndex, bool bPlus, short nStep)
        {
            _IncParam(nIndex, bPlus, nStep);
        }

        public void NewConDB()
        {
            _NewConDB();
        }

        public void NewLanguage()
        {
            _NewLanguage();
        }

        public short LogLevel
        {
            get { return _LogLevel; }
            set { _LogLevel = value; }
        }

        public uint OcxBackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        public short UserMode
        {
            get { return _UserMode; }
            set { _UserMode = value; }
        }

        public int DefaultWidth
        {
            get { return _DefaultWidth; }
        }

        public virtual void Show(object[] parameter)
        {
            RaiseShowRequest();
        }

        protected void RaiseShowRequest()
        {
            ShowRequest?.Invoke(this, EventArgs.Empty);
        }

        public void Accept()
        {
            OnAccept();
        }

        public void Cancel()
        {
            OnCancel();
        }

        protected virtual void OnAccept()
        {
            CloseRequest?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnCancel()
        {
            CloseRequest?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachSink();
            }
            base.Dispose(disposing);
        }
    }
}
