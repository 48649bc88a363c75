// Stand-in for the editor library's input mask settings; a combo box without a text editor keeps them unused.
namespace DevExpress.XtraEditors.Mask {
	public class MaskProperties {
		public AutoCompleteType AutoComplete { get; set; }
		public bool BeepOnError { get; set; }
		public string EditMask { get; set; }
		public bool IgnoreMaskBlank { get; set; }
		public MaskType MaskType { get; set; }
		public char PlaceHolder { get; set; }
		public bool SaveLiteral { get; set; }
		public bool ShowPlaceHolders { get; set; }
		public bool UseMaskAsDisplayFormat { get; set; }
	}
}
