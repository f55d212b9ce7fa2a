/*
 * Drives GREIFER and SIMULATE through the AxWrapperBase members the HMI calls. It checks each call
 * against the Calls log and stored properties of the ControlStandIn that InitOCX created. Further
 * tests cover when GREIFER raises ShowRequest around a procedure, what its gripper event leaves in
 * the command list, which plug-in raises the base Show, Accept and Cancel requests, the exception
 * each member throws before InitOCX, and that Dispose reaches DetachSink. KrcModel.Instance is one
 * static object shared by all tests, so the test that reads its commands clears them first.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BelneVel.AxGreiferLib;
    using BelneVel.AxSimulateLib;
    using BelneVel.AxWrapper;
    using BelneVel.KRCModel;
    using BelneVel.PlugIn;
    using PrimaryInterOp;
    using Xunit;

    /// <summary>
    /// Each plug-in is driven through the members the HMI calls; parallel runs are off for
    /// WinForms. A plug-in inside a Form that is not shown is hidden, one with no parent visible.
    /// </summary>
    public class PlugInTests
    {
        /// <summary>
        /// InitOCX picks the control type whose Guid equals the wrapper's CLSID, so the final
        /// assertion holds only while GREIFER passes GreiferClass's Guid.
        /// </summary>
        [Fact]
        public void GreiferForwardsTheHostsCallsToTheGripperControl()
        {
            var plugIn = new GREIFER();
            Assert.Equal(DispMode.Normal, plugIn.DisplayState);
            Assert.Equal(CmdBarMode.NoTopCmdBar, plugIn.CommandBarMode);
            AssertForwards(plugIn);
            Assert.IsType<PrimaryInterOp.Greifer.GreiferClass>(plugIn.GetOcx());
        }

        [Fact]
        public void SimulateIsAFixedMaximizedViewForwardingToTheSimulationControl()
        {
            var placement = (PlugInPlacementAttribute)Attribute.GetCustomAttribute(typeof(SIMULATE), typeof(PlugInPlacementAttribute));
            var quality = (PlugInQualityAttribute)Attribute.GetCustomAttribute(typeof(SIMULATE), typeof(PlugInQualityAttribute));
            // Placement and mode are compared as one joined string, here "NewRenWindow Maximized".
            Assert.Equal(DispPlacement.NewRenWindow + " " + DispMode.Maximized, placement.Placement + " " + placement.DisplayMode);
            // CanUnLoad starts as true in PlugInQualityAttribute, so "False" means SIMULATE's
            // attribute sets it explicitly.
            Assert.Equal(PlugInRole.View + " False " + PlugInLoadingType.Fix, quality.Role + " " + quality.CanUnLoad + " " + quality.LoadingType);
            using (var host = new Form())
            {
                var plugIn = new SIMULATE();
                host.Controls.Add(plugIn);
                // The form is never shown, so the plug-in is hidden; the test fails if SIMULATE
                // asks to be shown during any forwarded call, procedure 500 included.
                plugIn.ShowRequest += (sender, e) => Assert.Fail("ShowRequest raised");
                AssertForwards(plugIn);
                Assert.IsType<PrimaryInterOp.Simulate.SimulateClass>(plugIn.GetOcx());
            }
        }

        /// <summary>
        /// Property sets leave no entry in Calls, because ControlStandIn only stores them, so they
        /// are checked by reading them back through the plug-in.
        /// </summary>
        private static void AssertForwards(AxWrapperBase plugIn)
        {
            plugIn.InitOCX();
            Assert.Equal(0, plugIn.ModulProc(500, "speed=10"));
            plugIn.IncParam(2, true, 5);
            plugIn.NewConDB();
            plugIn.NewLanguage();
            plugIn.LogLevel = 3;
            plugIn.OcxBackColor = 0xFF8000;
            plugIn.UserMode = 2;
            plugIn.ExitOCX();
            // ModulProc logs its arguments joined by spaces, so procedure 500 with "speed=10"
            // appears as "ModulProc 500 speed=10", and bool true as "True".
            var calls = new[] { "InitOCX", "ModulProc 500 speed=10", "IncParam 2 True 5", "NewConDB", "NewLanguage", "ExitOCX" };
            Assert.Equal(calls, ((ControlStandIn)plugIn.GetOcx()).Calls);
            // Boxed values compare by type as well as value, so the expected items carry the
            // matching types: short for LogLevel and UserMode, uint for the colour, int for the
            // fixed DefaultWidth of 400.
            Assert.Equal(new object[] { (short)3, 0xFF8000u, (short)2, 400 },
                         new object[] { plugIn.LogLevel, plugIn.OcxBackColor, plugIn.UserMode, plugIn.DefaultWidth });
        }

        /// <summary>
        /// Rows 9 and 1000 lie just outside 10 to 999, and rows 10 and 999 lie on its edges; with
        /// hidden false the plug-in is never added to the form.
        /// </summary>
        [Theory]
        [InlineData(9, true, false)]
        [InlineData(10, true, true)]
        [InlineData(999, true, true)]
        [InlineData(1000, true, false)]
        [InlineData(500, false, false)]
        public void GreiferRequestsShowBeforeProcedures10To999OnlyWhileHidden(short procID, bool hidden, bool requested)
        {
            using (var host = new Form())
            {
                var plugIn = new GREIFER();
                if (hidden)
                {
                    host.Controls.Add(plugIn);
                }
                plugIn.InitOCX();
                var callsAtRequest = new List<string>();
                // The handler copies the Calls log at the moment of the request, so a log holding
                // only "InitOCX" shows the request came before ModulProc reached the control.
                plugIn.ShowRequest += (sender, e) => callsAtRequest.AddRange(((ControlStandIn)plugIn.GetOcx()).Calls);
                plugIn.ModulProc(procID, "");
                Assert.Equal(requested ? new[] { "InitOCX" } : new string[0], callsAtRequest);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GripperChangeRunsSubscribersThenRefreshesTheStatusKeyBar(bool subscribed)
        {
            var plugIn = new GREIFER();
            var commands = KrcModel.Instance.Commands.Invoked;
            // The list belongs to the shared static model, so commands left by other tests are
            // removed before counting.
            commands.Clear();
            var commandsAtSubscriber = new List<int>();
            if (subscribed)
            {
                // The subscriber records the command count when it runs; a recorded 0 means it ran
                // before the status key bar command was invoked.
                plugIn.GripperChanged += (sender, e) => commandsAtSubscriber.Add(commands.Count);
            }
            new BelneVel.AxGreiferLib.AxEventMulticaster(plugIn).GripperChanged();
            Assert.Equal(subscribed ? new[] { 0 } : new int[0], commandsAtSubscriber);
            var command = Assert.Single(commands);
            // The ModuleName "UserStatKeyBarOcx", the ProcID 12 and the empty ParameterList join
            // to "UserStatKeyBarOcx 12 ", trailing space included.
            Assert.Equal("UserStatKeyBarOcx 12 ", command.ModuleName + " " + command.ProcID + " " + command.ParameterList);
        }

        /// <summary>
        /// For GREIFER, Show raises ShowRequest, and Accept and Cancel each raise CloseRequest
        /// through the base OnAccept and OnCancel. The empty string for SIMULATE means none of the
        /// three raised anything.
        /// </summary>
        [Theory]
        [InlineData(typeof(GREIFER), "ShowRequest CloseRequest CloseRequest")]
        [InlineData(typeof(SIMULATE), "")]
        public void ShowAcceptAndCancelRunTheBaseBehaviourOnlyForTheGripper(Type type, string requests)
        {
            var plugIn = (AxWrapperBase)Activator.CreateInstance(type);
            var raised = new List<string>();
            plugIn.ShowRequest += (sender, e) => raised.Add("ShowRequest");
            plugIn.CloseRequest += (sender, e) => raised.Add("CloseRequest");
            plugIn.Show(new object[0]);
            plugIn.Accept();
            plugIn.Cancel();
            Assert.Equal(requests, string.Join(" ", raised));
        }

        [Theory]
        [InlineData(typeof(GREIFER))]
        [InlineData(typeof(SIMULATE))]
        public void MembersBeforeInitOcxThrowNamingTheMemberAndItsKind(Type type)
        {
            var plugIn = (AxWrapperBase)Activator.CreateInstance(type);
            // Keys have the form kind:member. Each compared key names the control's member, so the
            // plug-in's OcxBackColor goes with "BackColor".
            var members = new Dictionary<string, Action>
            {
                { "Invoke:ExitOCX", () => plugIn.ExitOCX() },
                { "Invoke:ModulProc", () => plugIn.ModulProc(500, "") },
                { "Invoke:IncParam", () => plugIn.IncParam(2, true, 5) },
                { "Invoke:NewConDB", () => plugIn.NewConDB() },
                { "Invoke:NewLanguage", () => plugIn.NewLanguage() },
                { "PropertyGet:LogLevel", () => plugIn.LogLevel.ToString() },
                { "PropertySet:LogLevel", () => plugIn.LogLevel = 3 },
                { "PropertyGet:BackColor", () => plugIn.OcxBackColor.ToString() },
                { "PropertySet:BackColor", () => plugIn.OcxBackColor = 0 },
                { "PropertyGet:UserMode", () => plugIn.UserMode.ToString() },
                { "PropertySet:UserMode", () => plugIn.UserMode = 2 },
                { "PropertyGet:DefaultWidth", () => plugIn.DefaultWidth.ToString() },
            };
            foreach (var member in members)
            {
                // Every listed member must throw before InitOCX, and the exception's ToString must
                // equal its key. InitOCX itself is absent because it is the call that creates the
                // control.
                Assert.Equal(member.Key, Assert.Throws<AxHost.InvalidActiveXStateException>(member.Value).ToString());
            }
        }

        [Theory]
        [InlineData(typeof(DetachedGreifer))]
        [InlineData(typeof(DetachedSimulate))]
        public void DisposingRunsDetachSinkWhichSwallowsTheMissingConnection(Type type)
        {
            // No InitOCX runs, so the plug-in has no control and no connection when it is
            // disposed.
            var plugIn = (Control)Activator.CreateInstance(type);
            plugIn.Dispose();
            Assert.Equal("detached", plugIn.Tag);
        }

        public class DetachedGreifer : GREIFER
        {
            /// <summary>
            /// AxWrapperBase.Dispose calls DetachSink when disposing is true, which routes the call
            /// here.
            /// </summary>
            protected override void DetachSink()
            {
                base.DetachSink();
                // Tag is set only after base.DetachSink returns, so "detached" shows the base call
                // completed without throwing.
                Tag = "detached";
            }
        }

        public class DetachedSimulate : SIMULATE
        {
            protected override void DetachSink()
            {
                base.DetachSink();
                Tag = "detached";
            }
        }
    }
}
