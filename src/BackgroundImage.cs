/*
 * Holds a background image URL and loads the image lazily. Setting ImageUrl only stores the URL
 * and drops any cached image. The first Draw after that loads the image and caches it. A failed
 * load is cached as null, so it is not retried until the URL changes, Assign runs or the element
 * is disposed, which all call ReleaseImage.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Web;

namespace DevExpress.XtraCharts {
	/// <summary>
	/// An image loaded from ImageUrl (a file path or file URL, or a site-relative URL under
	/// ASP.NET), tiled over the background from its top left corner. An image that can't be
	/// loaded draws nothing.
	/// </summary>
	[DesignerSerializer("DevExpress.XtraCharts.Design.ChartItemSerializer,DevExpress.XtraCharts.v6.1", "System.ComponentModel.Design.Serialization.CodeDomSerializer")]
	public class BackgroundImage : ChartElement {
		string imageUrl = string.Empty;
		Image image;
		/// <summary>
		/// Tells "not tried yet" apart from "tried and failed", since image is null in both cases.
		/// </summary>
		bool loaded;

		internal BackgroundImage(ChartElement owner) : base(owner) {
		}

		[Description("Gets or sets the URL of the background image.")]
		[Category("Appearance")]
		[DefaultValue("")]
		[Editor(typeof(Design.ImageUrlEditor), typeof(UITypeEditor))]
		public string ImageUrl {
			get { return imageUrl; }
			set {
				// Null is stored as empty, and an empty URL loads nothing.
				if(value == null)
					value = string.Empty;
				if(value == imageUrl)
					return;
				Changing();
				imageUrl = value;
				// The cache is dropped before Changed, so the redraw that follows loads the new
				// URL.
				ReleaseImage();
				Changed();
			}
		}

		internal bool ShouldSerialize() { return imageUrl.Length > 0; }
		static Image LoadImage(string url) {
			if(url.Length == 0)
				return null;
			try {
				Uri uri;
				// An absolute file URI becomes its local path. Otherwise, during a web request the
				// URL is mapped to a server path, and outside one it is used as a path relative to
				// the current directory.
				string path = Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath :
					HttpContext.Current != null ? HttpContext.Current.Server.MapPath(url) : url;
				// The image is copied into a new Bitmap and the file image disposed, so the file
				// is not held open while the copy is cached.
				using(Image fileImage = Image.FromFile(path))
					return new Bitmap(fileImage);
			}
			catch(Exception) {
				// Any failure (bad path, missing file, unreadable image) yields null, so Draw
				// skips the image.
				return null;
			}
		}
		void ReleaseImage() {
			if(image != null)
				image.Dispose();
			image = null;
			loaded = false;
		}
		internal void Draw(Graphics gr, Rectangle rect) {
			if(!loaded) {
				image = LoadImage(imageUrl);
				loaded = true;
			}
			if(image == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			using(TextureBrush brush = new TextureBrush(image, WrapMode.Tile)) {
				// Shifts the tiling so the first tile starts at the rectangle's top left instead
				// of the Graphics origin.
				brush.TranslateTransform(rect.X, rect.Y);
				gr.FillRectangle(brush, rect);
			}
		}
		protected override void Dispose(bool disposing) {
			if(disposing)
				ReleaseImage();
			base.Dispose(disposing);
		}
		protected override ChartElement CreateObjectForClone() { return new BackgroundImage(null); }
		public override void Assign(ChartElement obj) {
			base.Assign(obj);
			BackgroundImage backImage = obj as BackgroundImage;
			if(backImage == null)
				return;
			imageUrl = backImage.imageUrl;
			// Drops the cached image so the next Draw loads from the copied URL.
			ReleaseImage();
		}
	}
}
