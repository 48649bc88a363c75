/*
 * Places a constant line's title beside the line on its axis and paints it. Calculate measures the
 * unrotated text first, because CalcLocation reads that size. Nothing is drawn when the title is
 * hidden or its text is empty. Draw registers the rotated text bounds as the constant line's
 * hit-test area and paints with that line's hit-test state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraCharts.Native {
	public class ConstantLineTitleViewInfo {
		public Size Size { get { return size; } }
		public Point Location { get { return location; } }
		public string Text { get { return text; } }

		ConstantLineTitle title;
		Size size = Size.Empty;
		Point location = Point.Empty;
		string text = string.Empty;

		public ConstantLineTitleViewInfo(ConstantLineTitle title) {
			this.title = title;
		}
		Size CalcSize(Graphics gr) {
			return RotatedTextUtils.GetBoundsNearPoint(gr, Point.Empty, title.Font, title.ActualText, 0.0f, NearTextPosition.Bottom).Size;
		}
		Point CalcLocation(double constantLineValue) {
			int yOffset = title.ConstantLine.Axis.GetConstantLineTitleSelfOffset(title.ConstantLine.ActualThickness, title.ShowBelowLine);
			// The axis returns an offset for the chosen side, and it is negated when the title
			// sits below the line.
			if (title.ShowBelowLine)
				yOffset = -yOffset;
			// Half the measured width is applied as an opposite shift at each end. For a
			// 40-pixel-wide title, the Near end (negative infinity) gets +20 and the Far end
			// (positive infinity) gets -20.
			int xOffset = size.Width / 2;
			switch (title.Alignment) {
				case ConstantLineTitleAlignment.Near:
					return title.ConstantLine.Axis.GetScreenPoint(constantLineValue, double.NegativeInfinity, yOffset, xOffset);
				case ConstantLineTitleAlignment.Far:
					return title.ConstantLine.Axis.GetScreenPoint(constantLineValue, double.PositiveInfinity, yOffset, -xOffset);
				// Any alignment other than Near or Far throws.
				default: 
					throw new DefaultSwitchException();
			}
		}
		bool Calculate(Graphics gr, double constantLineValue) {
			if (!title.Visible || title.ActualText == "")
				return false;
			size = CalcSize(gr);
			location = CalcLocation(constantLineValue);
			text = title.ActualText;
			return true;
		}
		void Draw(Graphics gr) {
			IHitTest hitTestInfo = title.ConstantLine;
			Font font = title.Font;
			NearTextPosition nearTextPosition = title.ConstantLine.Axis.GetConstantLineTitleNearTextPosition(title.ShowBelowLine);
			float angle = title.ConstantLine.Axis.GetConstantLineTitleActualAngle();
			// Draw uses the location and text stored by Calculate, so it runs only after Calculate
			// returns true.
			RegisterInHitTestController(gr, font, angle, nearTextPosition);
			using (Brush brush = GraphicUtils.CreateBrush(hitTestInfo.State, title.ActualTextColor))
			using (StringFormat format = StringFormat.GenericDefault.Clone() as StringFormat)
				RotatedTextUtils.DrawRotatedStringNearPoint(gr, text, font, brush, location,
					nearTextPosition, format, angle, !hitTestInfo.State.Normal, title.Antialiasing);
		}
		void RegisterInHitTestController(Graphics gr, Font font, float angle, NearTextPosition nearTextPosition) {
			Rectangle bounds = RotatedTextUtils.GetBoundsNearPoint(gr, location, font, text, angle, nearTextPosition);
			HitTestParams hitTestParams = new HitTestParams(title.ConstantLine, bounds);
			title.ConstantLine.Axis.Diagram.Chart.HitTestController.Register(hitTestParams);
		}

		public void CalculateAndDraw(Graphics gr, double constantLineValue) {
			if (Calculate(gr, constantLineValue))
				Draw(gr);
		}
	}
}
