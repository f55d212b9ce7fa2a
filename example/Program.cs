// Does the HMI's part for both plug-ins: reads their placement, creates each in a host Form that
// is not shown, and runs the procedure given on the command line: Example.exe 500 speed=10
namespace Example
{
    using System;
    using System.Windows.Forms;
    using BelneVel.AxGreiferLib;
    using BelneVel.AxSimulateLib;
    using BelneVel.AxWrapper;
    using BelneVel.KRCModel;
    using BelneVel.PlugIn;
    using PrimaryInterOp;

    public static class Program
    {
        public static void Main(string[] args)
        {
            // A missing first argument throws IndexOutOfRangeException, and a value that is not a
            // short throws during parsing.
            short procID = short.Parse(args[0]);
            // With no second argument, the procedure receives an empty parameter list.
            string parameterList = args.Length > 1 ? args[1] : "";
            foreach (Type type in new[] { typeof(GREIFER), typeof(SIMULATE) })
            {
                // Placement is used without a null check, so both types must carry
                // PlugInPlacementAttribute; the quality attribute is optional and checked below.
                var placement = (PlugInPlacementAttribute)Attribute.GetCustomAttribute(type, typeof(PlugInPlacementAttribute));
                var quality = (PlugInQualityAttribute)Attribute.GetCustomAttribute(type, typeof(PlugInQualityAttribute));
                Console.WriteLine(type.Name + ": placement " + placement.Placement + ", display mode " + placement.DisplayMode);
                if (quality != null)
                {
                    Console.WriteLine("  quality: role " + quality.Role + ", can unload " + quality.CanUnLoad + ", loading type " + quality.LoadingType);
                }
                using (var host = new Form())
                {
                    // This needs a public parameterless constructor on each plug-in type.
                    var plugIn = (AxWrapperBase)Activator.CreateInstance(type);
                    host.Controls.Add(plugIn);
                    plugIn.ShowRequest += (sender, e) => Console.WriteLine("  ShowRequest raised");
                    var greifer = plugIn as GREIFER;
                    if (greifer != null)
                    {
                        greifer.GripperChanged += (sender, e) => Console.WriteLine("  GripperChanged raised");
                    }
                    // InitOCX must come first: it creates the control that GetOcx returns, and the
                    // other members throw before it.
                    plugIn.InitOCX();
                    Console.WriteLine("  ModulProc(" + procID + ", \"" + parameterList + "\") answered " + plugIn.ModulProc(procID, parameterList));
                    // The cast holds because both controls of this program derive from
                    // ControlStandIn.
                    Console.WriteLine("  control calls: " + string.Join(", ", ((ControlStandIn)plugIn.GetOcx()).Calls));
                    plugIn.ExitOCX();
                    if (greifer != null)
                    {
                        // As COM's connection point would, the control's event reaches the plug-in's sink.
                        new BelneVel.AxGreiferLib.AxEventMulticaster(greifer).GripperChanged();
                        // The shared list is never cleared here, so it shows every command invoked
                        // so far.
                        foreach (var command in KrcModel.Instance.Commands.Invoked)
                        {
                            Console.WriteLine("  command: " + command.ModuleName + " " + command.ProcID + " \"" + command.ParameterList + "\"");
                        }
                    }
                }
            }
        }
    }
}
