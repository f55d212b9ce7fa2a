/*
 * Wraps a COM control, selected by its class ID, as a plug-in view and forwards calls to its
 * interface: initialise, exit, procedure calls, parameter steps, database and language notices,
 * and four properties. AttachInterfaces must fill the ocx field first, because every forwarder
 * throws InvalidActiveXStateException while it is null. CreateSink then registers an
 * AxEventMulticaster with the control, so the control's GripperChanged callback reaches
 * RaiseGripperChanged. That method raises the .NET event and then sends a module procedure command
 * through krcModel. _ModulProc also asks for the view to be shown when it is hidden and the
 * procedure ID lies between 10 and 999.
 */
#pragma warning disable 1591

namespace BelneVel.AxGreiferLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using BelneVel.AxWrapper;
    using BelneVel.PlugIn;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Event sink that the control calls through the _DGreiferEvents interface; it holds no state
    /// beyond what it passes to its base constructor.
    /// </summary>
    public class AxEventMulticaster : AxEventMulticasterBase, PrimaryInterOp.Greifer._DGreiferEvents
    {

        public AxEventMulticaster(GREIFER parent) : base(parent)
        { }

        /// <summary>
        /// Casts the base's parent to GREIFER, so this sink must be built with a GREIFER, as
        /// CreateSink does.
        /// </summary>
        virtual public void GripperChanged()
        {
            ((GREIFER)parent).RaiseGripperChanged();
        }

    }

    [AxHost.ClsidAttribute("{111fca03-2356-11d0-b404-00a0246aeb18}")]
    [DesignTimeVisible(true)]
    [DefaultEventAttribute("GripperChanged")]
    [PlugInPlacement(DispPlacement.NewRenWindow)]
    public class GREIFER : AxWrapperBase
    {

        /// <summary>
        /// Stays null until AttachInterfaces succeeds; every forwarding member below checks it
        /// before use.
        /// </summary>
        private PrimaryInterOp.Greifer._DGreifer ocx;
        private AxEventMulticaster eventMulticaster;

        public GREIFER()
            : this(DispMode.Normal, CmdBarMode.NoTopCmdBar)
        { }

        public GREIFER(DispMode displayState, CmdBarMode commandBarMode)
            : base("111fca03-2356-11d0-b404-00a0246aeb18", displayState, commandBarMode)
        { }

        #region WrapOCXProperties



        #endregion

        #region WrapOCXMethods

        /// <summary>
        /// Each forwarder follows one rule: if the interface is missing, it throws instead of
        /// calling through. The exception names the member and whether it was a method call, a
        /// property get or a property set.
        /// </summary>
        protected override void _InitOCX()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InitOCX", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.InitOCX();
        }

        protected override void _ExitOCX()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ExitOCX", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ExitOCX();
        }

        protected override short _ModulProc(short procID, string parameterList)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ModulProc", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Only IDs 10 to 999 trigger a show request, and only while the view is hidden. For
            // example, ID 12 while hidden raises the request and then forwards the call; ID 5 or
            // ID 1000 just forwards it. The request is raised before the control runs the
            // procedure.
            if ((!Visible) && ((procID > 9) && (procID < 1000)))
            {
                RaiseShowRequest();
            }
            return (ocx.ModulProc(procID, parameterList));
        }

        protected override void _IncParam(short nIndex, bool bPlus, short nStep)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IncParam", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.IncParam(nIndex, bPlus, nStep);
        }

        protected override void _NewConDB()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("NewConDB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.NewConDB();
        }

        protected override void _NewLanguage()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("NewLanguage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.NewLanguage();
        }

        protected override short _LogLevel
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LogLevel", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return (ocx.LogLevel);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LogLevel", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LogLevel = value;
            }
        }

        protected override uint _BackColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return (ocx.BackColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BackColor = value;
            }
        }

        protected override short _UserMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UserMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return (ocx.UserMode);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UserMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UserMode = value;
            }
        }

        /// <summary>
        /// Read-only: unlike the other forwarded properties, it has no setter.
        /// </summary>
        protected override int _DefaultWidth
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DefaultWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return (ocx.DefaultWidth);
            }
        }

        #endregion

        /// <summary>
        /// Passes the parameters to the base implementation unchanged.
        /// </summary>
        public override void Show(Object[] parameter)
        {
            base.Show(parameter);
        }


        private EventHandler GripperChangedEvent;

        /// <summary>
        /// The Synchronized accessors lock on this instance, so adding and removing handlers at the
        /// same time cannot lose a handler.
        /// </summary>
        public event EventHandler GripperChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                GripperChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                GripperChangedEvent -= value;
            }
        }

        internal void RaiseGripperChanged()
        {
            // With no handlers attached, the event is skipped, but the command below is still sent
            // on every callback.
            if (GripperChangedEvent != null)
                GripperChangedEvent(this, EventArgs.Empty);
            krcModel.Commands.Invoke(new BelneVel.KRCModel.Commands.ModulProcIdentifyer
                                            ("UserStatKeyBarOcx", 12, ""));
        }

        #region "Attach Interfaces"
        /// <summary>
        /// Relies on ocx being set, since the control is the connection source. Any failure is
        /// swallowed, which leaves cookie as it was and means no events arrive.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(PrimaryInterOp.Greifer._DGreiferEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any exception from Disconnect is swallowed, so calling this when no connection was made
        /// does not throw.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A failed cast or lookup is swallowed and leaves ocx unchanged, so later calls throw
        /// InvalidActiveXStateException instead of failing here.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (PrimaryInterOp.Greifer._DGreifer)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
