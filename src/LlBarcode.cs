/*
 * Holds a barcode's content, symbology and text mode as a value that cannot change after it is
 * built. The enums take their numbers from LlConst, so a member can be cast straight to the int
 * the engine expects.
 */
namespace evrilix.ListLabel14
{
	using System;

	/// <summary>
	/// The barcode methods (LL_BARCODE_... of LlConst).
	/// </summary>
	public enum LlBarcodeType
	{
		EAN13 = LlConst.LL_BARCODE_EAN13,
		EAN8 = LlConst.LL_BARCODE_EAN8,
		UPCA = LlConst.LL_BARCODE_UPCA,
		UPCE = LlConst.LL_BARCODE_UPCE,
		Code3of9 = LlConst.LL_BARCODE_3OF9,
		Interleaved2of5 = LlConst.LL_BARCODE_25INTERLEAVED,
		Codabar = LlConst.LL_BARCODE_CODABAR,
		EAN128 = LlConst.LL_BARCODE_EAN128,
		Code128 = LlConst.LL_BARCODE_CODE128,
		Code93 = LlConst.LL_BARCODE_CODE93,
		Code39 = LlConst.LL_BARCODE_CODE39,
		PDF417 = LlConst.LL_BARCODE_PDF417,
		DataMatrix = LlConst.LL_BARCODE_DATAMATRIX,
		QRCode = LlConst.LL_BARCODE_QRCODE
	}

	/// <summary>
	/// Whether a barcode is printed with its text.
	/// </summary>
	public enum LlBarcodeTextMode
	{
		DontCare = LlConst.LL_BARCODE_TEXTDONTCARE,
		WithText = LlConst.LL_BARCODE_WITHTEXT,
		WithoutText = LlConst.LL_BARCODE_WITHOUTTEXT
	}

	/// <summary>
	/// A barcode value of a variable or field.
	/// </summary>
	public class LlBarcode
	{
		/// <summary>
		/// Set only in the constructor and exposed through read-only properties.
		/// </summary>
		private string m_Content;
		private LlBarcodeType m_BarcodeType;
		private LlBarcodeTextMode m_Textmode;

		/// <summary>
		/// Delegates to the full constructor with DontCare as the text mode.
		/// </summary>
		public LlBarcode(string content, LlBarcodeType barcodeType)
			: this(content, barcodeType, LlBarcodeTextMode.DontCare)
		{
		}

		/// <summary>
		/// The content is stored as given; nothing here checks it against the chosen barcode type
		/// or rejects null.
		/// </summary>
		public LlBarcode(string content, LlBarcodeType barcodeType, LlBarcodeTextMode textmode)
		{
			m_Content = content;
			m_BarcodeType = barcodeType;
			m_Textmode = textmode;
		}

		public string Content
		{
			get { return m_Content; }
		}

		public LlBarcodeType BarcodeType
		{
			get { return m_BarcodeType; }
		}

		public LlBarcodeTextMode Textmode
		{
			get { return m_Textmode; }
		}
	}
}
