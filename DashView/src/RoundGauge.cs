using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DashView
{
	/// <summary>
	/// A round gauge that paints itself: a bezel, the arc of the range with its ticks and warning
	/// zones, a needle at Value, the unit (Text), a read-out of Value and a warning lamp in one
	/// corner. The arc runs clockwise through 270 degrees, from bottom left to bottom right.
	/// </summary>
	public class RoundGauge : Control
	{
		private const float StartAngle = 135;
		private const float SweepAngle = 270;

		public bool bDayMode;

		private int m_nMinValue;
		private int m_nMaxValue      = 100;
		private int m_nValue;
		private int m_nLowWarnValue;
		private int m_nHighWarnValue = 100;

		public event HighWarnHandler HighWarn;
		public event LowWarnHandler  LowWarn;
		public event MaxValueHandler MaxValueReached;
		public event MinValueHandler MinValueReached;

		public Color LowWarnColor  { get; set; }
		public Color HighWarnColor { get; set; }
		public Color BezelColor    { get; set; }
		public Color LineColor     { get; set; }
		public Color NeedleColor   { get; set; }

		public int  TickInterval      { get; set; }
		public int  TickLabelInterval { get; set; }
		public bool ShowTickLabels    { get; set; }
		public int  ValueDigits       { get; set; }
		public int  BezelWidth        { get; set; }
		public int  LineBezelSpacing  { get; set; }
		public int  NeedleWidth       { get; set; }

		public LampPosition LampPosition { get; set; }

		/// <summary>
		/// Sets the day or night default colours.
		/// </summary>
		public RoundGauge(bool bDayMode)
		{
			this.bDayMode     = bDayMode;
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.BackColor    = bDayMode ? Color.White : Color.Black;
			this.ForeColor    = bDayMode ? Color.Black : Color.White;
			this.BezelColor   = bDayMode ? Color.DarkSlateGray : Color.LightGray;
			this.LineColor    = bDayMode ? Color.Gray : Color.White;
			this.NeedleColor  = Color.Red;
			this.LowWarnColor = Color.Blue;
			this.HighWarnColor= Color.Red;
			this.TickInterval      = 10;
			this.TickLabelInterval = 50;
			this.ValueDigits       = -1;
			this.BezelWidth        = 4;
			this.LineBezelSpacing  = 2;
			this.NeedleWidth       = 3;
		}

		public int MinValue
		{
			get { return m_nMinValue; }
			set { m_nMinValue = value; Value = m_nValue; }
		}

		public int MaxValue
		{
			get { return m_nMaxValue; }
			set { m_nMaxValue = value; Value = m_nValue; }
		}

		public int LowWarnValue
		{
			get { return m_nLowWarnValue; }
			set { m_nLowWarnValue = value; Invalidate(); }
		}

		public int HighWarnValue
		{
			get { return m_nHighWarnValue; }
			set { m_nHighWarnValue = value; Invalidate(); }
		}

		/// <summary>
		/// Held within MinValue..MaxValue. Raises HighWarn or LowWarn as Value enters or leaves a
		/// warning zone, and MaxValueReached or MinValueReached as it reaches a limit.
		/// </summary>
		public int Value
		{
			get { return m_nValue; }
			set
			{
				int nOld = m_nValue;
				m_nValue = Math.Max(m_nMinValue, Math.Min(m_nMaxValue, value));
				if (HighWarn != null && (nOld > m_nHighWarnValue) != (m_nValue > m_nHighWarnValue))
					HighWarn(this, m_nValue > m_nHighWarnValue);
				if (LowWarn != null && (nOld < m_nLowWarnValue) != (m_nValue < m_nLowWarnValue))
					LowWarn(this, m_nValue < m_nLowWarnValue);
				if (MaxValueReached != null && m_nValue != nOld && m_nValue == m_nMaxValue)
					MaxValueReached(this);
				if (MinValueReached != null && m_nValue != nOld && m_nValue == m_nMinValue)
					MinValueReached(this);
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g     = e.Graphics;
			int nSize      = Math.Min(Width, Height);
			float fInset   = BezelWidth + LineBezelSpacing + 1;
			float fCentre  = nSize / 2f;
			float fRadius  = fCentre - fInset;
			if (fRadius < 1)
				return;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			RectangleF rcArc = new RectangleF(fInset, fInset, 2 * fRadius, 2 * fRadius);

			using (Pen pBezel = new Pen(BezelColor, BezelWidth))
			using (Pen pLine = new Pen(LineColor, 2))
			using (Brush bFore = new SolidBrush(ForeColor))
			using (StringFormat sf = new StringFormat())
			{
				g.DrawEllipse(pBezel, BezelWidth / 2f, BezelWidth / 2f, nSize - BezelWidth, nSize - BezelWidth);
				g.DrawArc(pLine, rcArc, StartAngle, SweepAngle);
				DrawZone(g, LowWarnColor, rcArc, m_nMinValue, m_nLowWarnValue);
				DrawZone(g, HighWarnColor, rcArc, m_nHighWarnValue, m_nMaxValue);

				sf.Alignment     = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				for (long v = m_nMinValue; TickInterval > 0 && v <= m_nMaxValue; v += TickInterval)
					g.DrawLine(pLine, PointAt(v, fCentre, fRadius), PointAt(v, fCentre, fRadius * 0.85f));
				for (long v = m_nMinValue; ShowTickLabels && TickLabelInterval > 0 && v <= m_nMaxValue; v += TickLabelInterval)
				{
					PointF pt = PointAt(v, fCentre, fRadius * 0.65f);
					g.DrawString(v.ToString(), Font, bFore, pt.X, pt.Y, sf);
				}
				g.DrawString(Text, Font, bFore, fCentre, fCentre + fRadius * 0.35f, sf);
				g.DrawString(m_nValue.ToString(ValueDigits < 0 ? "D" : "D" + ValueDigits.ToString()), Font, bFore, fCentre, fCentre + fRadius * 0.7f, sf);

				// The lamp: LampPosition's values 0 to 3 give the right side in bit 0, the bottom in bit 1
				int nLamp = nSize / 8;
				int nPos  = (int)LampPosition;
				Rectangle rcLamp = new Rectangle((nPos & 1) * (nSize - nLamp - 1), (nPos >> 1 & 1) * (nSize - nLamp - 1), nLamp, nLamp);
				if (m_nValue > m_nHighWarnValue || m_nValue < m_nLowWarnValue)
				{
					using (Brush bLamp = new SolidBrush(m_nValue > m_nHighWarnValue ? HighWarnColor : LowWarnColor))
						g.FillEllipse(bLamp, rcLamp);
				}
				g.DrawEllipse(pLine, rcLamp);
			}

			using (Pen pNeedle = new Pen(NeedleColor, NeedleWidth))
			using (Brush bHub = new SolidBrush(BezelColor))
			{
				g.DrawLine(pNeedle, new PointF(fCentre, fCentre), PointAt(m_nValue, fCentre, fRadius * 0.8f));
				g.FillEllipse(bHub, fCentre - NeedleWidth, fCentre - NeedleWidth, 2 * NeedleWidth, 2 * NeedleWidth);
			}
		}

		/// <summary>
		/// Paints the part of the arc from nFrom to nTo, held within the range.
		/// </summary>
		private void DrawZone(Graphics g, Color c, RectangleF rcArc, long nFrom, long nTo)
		{
			float fFrom = AngleOf(nFrom);
			float fTo   = AngleOf(nTo);
			if (fTo > fFrom)
			{
				using (Pen p = new Pen(c, 4))
					g.DrawArc(p, rcArc, fFrom, fTo - fFrom);
			}
		}

		/// <summary>
		/// The angle of a value, held within the arc. A range of no width counts as one.
		/// </summary>
		private float AngleOf(long v)
		{
			long nSpan = Math.Max(1, (long)m_nMaxValue - m_nMinValue);
			return StartAngle + SweepAngle * Math.Max(0, Math.Min(nSpan, v - m_nMinValue)) / nSpan;
		}

		private PointF PointAt(long v, float fCentre, float fRadius)
		{
			double a = AngleOf(v) * Math.PI / 180;
			return new PointF(fCentre + (float)(fRadius * Math.Cos(a)), fCentre + (float)(fRadius * Math.Sin(a)));
		}
	}
}
