/*
 * Receives the simulation control's COM events; it declares no handlers of its own and only passes
 * its SIMULATE parent to the base.
 */
#pragma warning disable 1591

using BelneVel.AxWrapper;

namespace BelneVel.AxSimulateLib
{
    using  PlugIn = BelneVel.PlugIn;
    using PrimaryInterOp.Simulate;


    public class AxEventMulticaster : AxEventMulticasterBase, _DSimulateEvents
    {

        public AxEventMulticaster(SIMULATE parent):base(parent)
        { }


    }
}

#pragma warning restore 1591
