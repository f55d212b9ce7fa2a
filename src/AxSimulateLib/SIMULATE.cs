/*
 * Wraps a COM control, selected by its class ID, as a plug-in view. The plug-in is set to open
 * maximized in a new window, cannot be unloaded and has a fixed loading type. AttachInterfaces
 * fills the ocx field, and every forwarded method and property throws InvalidActiveXStateException
 * until it does. CreateSink then connects an AxEventMulticaster that handles no events of its own.
 * Show, OnAccept and OnCancel are overridden with empty bodies, so the base behaviour for them
 * never runs. Unlike a wrapper that requests display, _ModulProc here forwards every procedure ID
 * without a show request.
 */
#pragma warning disable 1591

namespace BelneVel.AxSimulateLib
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
    using BelneVel.AxWrapper;


	using  PlugIn = BelneVel.PlugIn;
	/// <summary>
	/// Sets the placement to a new window in maximized mode, the role to View, CanUnLoad to false
	/// and the loading type to fixed.
	/// </summary>
	[PlugIn.PlugInPlacement(PlugIn.DispPlacement.NewRenWindow,DisplayMode=PlugIn.DispMode.Maximized)]
	[PlugIn.PlugInQuality(PlugIn.PlugInRole.View , CanUnLoad=false,LoadingType=PlugIn.PlugInLoadingType.Fix) ]
	[AxHost.ClsidAttribute("{3722b783-e3cc-11d0-bb6f-0020aff24357}")]
	[DesignTimeVisible(true)]
	public class SIMULATE : AxWrapperBase {

		/// <summary>
		/// Stays null until AttachInterfaces succeeds.
		/// </summary>
		private PrimaryInterOp.Simulate._DSimulate ocx;
        private AxEventMulticaster eventMulticaster;

		public SIMULATE(PlugIn.DispMode displayState, PlugIn.CmdBarMode commandBarMode) 
			: base("3722b783-e3cc-11d0-bb6f-0020aff24357", displayState,commandBarMode)
				{
		}
		
		public SIMULATE()
			: this (PlugIn.DispMode.Normal, PlugIn.CmdBarMode.NoTopCmdBar)
				{
		}
		


#region WrapOCXProperties        
    




#endregion


#region WrapOCXMethods        
       #region "Attach Interfaces"
        /// <summary>
        /// The cookie is built on ocx, so this must run after AttachInterfaces. A failure is
        /// swallowed and leaves no event connection.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(PrimaryInterOp.Simulate._DSimulateEvents));
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Exceptions from Disconnect are swallowed, including when no connection exists.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// A failed cast or lookup is swallowed and leaves ocx unchanged, so the forwarders below
        /// throw instead.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (PrimaryInterOp.Simulate._DSimulate)GetOcx();
            }
            catch (Exception )
            {
            }
        }

        #endregion		
			/// <summary>
			/// Each forwarder checks ocx first and throws an exception that names the member and
			/// the kind of access.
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

        /// <summary>
        /// Forwards every procedure ID directly and never raises a show request, whether the view
        /// is visible or hidden.
        /// </summary>
        protected override short _ModulProc(short procID, string parameterList)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ModulProc", AxHost.ActiveXInvokeKind.MethodInvoke);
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
        /// Read-only; no setter is forwarded.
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
        /// Empty on purpose in effect: the parameters are ignored and the base Show is not called.
        /// </summary>
        public override void Show(Object [] parameter)
        {
        }

        /// <summary>
        /// Empty bodies for accept and cancel mean the base handling for both is not run.
        /// </summary>
        protected override void OnAccept()
        {
        }

        protected override void OnCancel()
        {
        }

  	}
}

#pragma warning restore 1591
