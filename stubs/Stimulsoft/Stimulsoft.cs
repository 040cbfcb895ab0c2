// Stand-in for Stimulsoft Reports: not the report engine, only the types and members that
// talreVel.TimeField and the example use, so that the component builds and its text runs.
using System;

namespace Stimulsoft.Base.Services
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StiServiceBitmapAttribute : Attribute
    {
        public StiServiceBitmapAttribute(Type type, string bitmapName)
        {
        }
    }
}

namespace Stimulsoft.Base.Drawing
{
    public struct RectangleD
    {
        public double X, Y, Width, Height;

        public RectangleD(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }
}

namespace Stimulsoft.Report.Components
{
    using Stimulsoft.Base.Drawing;

    [AttributeUsage(AttributeTargets.Class)]
    public class StiToolboxAttribute : Attribute
    {
        public StiToolboxAttribute(bool isToolbox)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class StiContextToolAttribute : Attribute
    {
        public StiContextToolAttribute(Type contextTool)
        {
        }
    }

    public interface IStiShift
    {
    }

    public interface IStiGrowToHeight
    {
    }

    public class StiText
    {
        public StiText()
        {
        }

        public StiText(RectangleD rect)
        {
        }

        public StiText(RectangleD rect, string text)
        {
        }

        public virtual int ToolboxPosition
        {
            get { return 0; }
        }

        public virtual string LocalizedName
        {
            get { return "Text"; }
        }

        /// <summary>
        /// The engine would go on to render the text; the stand-in hands it back as it is.
        /// </summary>
        public virtual string ProcessText(string text)
        {
            return text;
        }
    }
}
