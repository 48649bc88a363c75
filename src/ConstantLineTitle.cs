using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;

namespace DevExpress.XtraCharts {
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class ConstantLineTitle : ChartElement {
		static readonly Font DefaultFont = new Font("Tahoma", 9);
		string text = "";
		bool visible = true;
		Font font = DefaultFont;
		Color textColor = Color.Empty;
		bool antialiasing = true;
		bool showBelowLine = false;
		ConstantLineTitleAlignment alignment = ConstantLineTitleAlignment.Near;

		internal ConstantLine ConstantLine { get { return (ConstantLine)Owner; } }
		/// <summary>
		/// An empty text shows the constant line's name.
		/// </summary>
		internal string ActualText { get { return string.IsNullOrEmpty(text) ? ConstantLine.Name ?? "" : text; } }
		internal Color ActualTextColor { get { return textColor.IsEmpty ? ConstantLine.ActualColor : textColor; } }

		[DefaultValue("")]
		[Description("Gets or sets the title text; an empty text shows the constant line's name.")]
		[Category("Appearance")]
		public string Text {
			get { return text; }
			set {
				if (value == text)
					return;
				Changing();
				text = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets whether the title is visible.")]
		[Category("Appearance")]
		public bool Visible {
			get { return visible; }
			set {
				if (value == visible)
					return;
				Changing();
				visible = value;
				Changed();
			}
		}
		[Description("Gets or sets the font of the title.")]
		[Category("Appearance")]
		public Font Font {
			get { return font; }
			set {
				if (value == null || value.Equals(font))
					return;
				Changing();
				font = value;
				Changed();
			}
		}
		[Description("Gets or sets the text color of the title; empty uses the line's color.")]
		[Category("Appearance")]
		public Color TextColor {
			get { return textColor; }
			set {
				if (value == textColor)
					return;
				Changing();
				textColor = value;
				Changed();
			}
		}
		[DefaultValue(true)]
		[Description("Gets or sets whether the title is drawn with antialiasing.")]
		[Category("Appearance")]
		public bool Antialiasing {
			get { return antialiasing; }
			set {
				if (value == antialiasing)
					return;
				Changing();
				antialiasing = value;
				Changed();
			}
		}
		[DefaultValue(false)]
		[Description("Gets or sets whether the title is placed below the line instead of above it.")]
		[Category("Appearance")]
		public bool ShowBelowLine {
			get { return showBelowLine; }
			set {
				if (value == showBelowLine)
					return;
				Changing();
				showBelowLine = value;
				Changed();
			}
		}
		[DefaultValue(ConstantLineTitleAlignment.Near)]
		[Description("Gets or sets at which end of the line the title is placed.")]
		[Category("Appearance")]
		public ConstantLineTitleAlignment Alignment {
			get { return alignment; }
			set {
				if (value == alignment)
					return;
				Changing();
				alignment = value;
				Changed();
			}
		}

		internal ConstantLineTitle(ConstantLine constantLine) : base(constantLine) { }

		bool ShouldSerializeFont() { return !font.Equals(DefaultFont); }
		bool ShouldSerializeTextColor() { return !textColor.IsEmpty; }
		protected override ChartElement CreateObjectForClone() {
			return new ConstantLineTitle(null);
		}
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			ConstantLineTitle title = obj as ConstantLineTitle;
			if (title == null)
				return;
			text = title.text;
			visible = title.visible;
			font = title.font;
			textColor = title.textColor;
			antialiasing = title.antialiasing;
			showBelowLine = title.showBelowLine;
			alignment = title.alignment;
		}
		public override string ToString() {
			return "(ConstantLineTitle)";
		}
	}
}
