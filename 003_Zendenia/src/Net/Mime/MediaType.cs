namespace Zendenia.Net.Mime
{
	/// <summary>
	/// Enumerates the media types that MediaTypeManager names.
	/// </summary>
	public enum MediaType
	{
		ApplicationFormUrlEncoded,
		ApplicationJson,
		ApplicationMicrosoftExcel,
		ApplicationMicrosoftPowerpoint,
		ApplicationMicrosoftWord,
		ApplicationOctetStream,
		ApplicationPdf,
		ApplicationXml,
		ApplicationZip,
		ImageBmp,
		ImageGif,
		ImageJpeg,
		ImagePng,
		MultipartFormData,
		TextHtml,
		TextPlain,
		TextXml
	}
}
