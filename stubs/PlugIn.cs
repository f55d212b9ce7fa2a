// Stand-in for the HMI's plug-in contract: the attributes that tell the host where to place a
// plug-in and how to load it.
namespace BelneVel.PlugIn
{
    using System;

    public enum DispPlacement { NewRenWindow }

    public enum DispMode { Normal, Maximized }

    public enum CmdBarMode { NoTopCmdBar }

    public enum PlugInRole { View }

    public enum PlugInLoadingType { Fix }

    [AttributeUsage(AttributeTargets.Class)]
    public class PlugInPlacementAttribute : Attribute
    {
        public PlugInPlacementAttribute(DispPlacement placement)
        {
            Placement = placement;
        }

        public DispPlacement Placement { get; }

        public DispMode DisplayMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PlugInQualityAttribute : Attribute
    {
        public PlugInQualityAttribute(PlugInRole role)
        {
            Role = role;
        }

        public PlugInRole Role { get; }

        public bool CanUnLoad { get; set; } = true;

        public PlugInLoadingType LoadingType { get; set; }
    }
}
