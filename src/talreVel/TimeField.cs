/*
 * A report text component that shows a whole number of seconds as hours, minutes and seconds.
 * ProcessText sends the incoming text through GetTimeString before the base text processing, so
 * the stored value is reformatted when the report is rendered.
 */
namespace talreVel
{
	[Stimulsoft.Base.Services.StiServiceBitmap(typeof(talreVel.TimeField), "talreVel.TimeField.bmp")]
	[Stimulsoft.Report.Components.StiToolbox(true)]
	[Stimulsoft.Report.Components.StiContextTool(typeof(Stimulsoft.Report.Components.IStiShift))]
	[Stimulsoft.Report.Components.StiContextTool(typeof(Stimulsoft.Report.Components.IStiGrowToHeight))]
	public class TimeField : Stimulsoft.Report.Components.StiText
	{
		public TimeField() :
			base()
		{
		}

		public TimeField(Stimulsoft.Base.Drawing.RectangleD rect) :
			base(rect)
		{
		}

		public TimeField(Stimulsoft.Base.Drawing.RectangleD rect, string s) :
			base (rect, s)
		{
		}

		public override int ToolboxPosition
		{
			get
			{
				return 500;
			}
		}

		public override string LocalizedName
		{
			get
			{
				return "TimeField";
			}
		}

        /// <summary>
        /// Negative input is clamped to zero, and hours are not wrapped at 24. For example, 3725
        /// becomes 01:02:05 with a ":" separator, and 90000 becomes 25:00:00. Any conversion
        /// failure yields an empty string.
        /// </summary>
        public static string GetTimeString(object value)
        {
            string result = string.Empty;
            try
            {
                int timeData = System.Convert.ToInt32(value);
                if (timeData < 0)
                {
                    timeData = 0;
                }
                int hours = timeData / 3600;
                timeData -= hours * 3600;
                int minutes = timeData / 60;
                timeData -= minutes * 60;
                int seconds = timeData;
                string ts = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
                result = hours.ToString("00") + ts + minutes.ToString("00") + ts + seconds.ToString("00");
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

		/// <summary>
		/// If the text is not an integer, the component's text becomes empty.
		/// </summary>
		public override string ProcessText(string value)
		{
			return base.ProcessText(GetTimeString(value));
		}
	}
}
