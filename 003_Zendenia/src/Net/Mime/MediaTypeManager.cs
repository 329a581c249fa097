using System;

namespace Zendenia.Net.Mime
{
	/// <summary>
	/// Defines methods to manage media types.
	/// </summary>
	public static class MediaTypeManager
	{
		/// <summary>
		/// Returns a media type from its name.
		/// </summary>
		/// <param name="mediaTypeName"></param>
		/// <returns>A media type.</returns>
		public static MediaType? GetMediaType(string mediaTypeName)
		{
			// Null, empty or whitespace-only names give null rather than an exception, the same
			// result as an unknown name.
			if (string.IsNullOrWhiteSpace(mediaTypeName) == true)
				return null;
			// Matching is exact and case-sensitive, so "Application/JSON" or a name with
			// parameters such as "text/plain; charset=utf-8" yields null.
			switch (mediaTypeName)
			{
				case "application/x-www-form-urlencoded":
					return MediaType.ApplicationFormUrlEncoded;
				case "application/json":
					return MediaType.ApplicationJson;
				case "application/vnd.ms-excel":
					return MediaType.ApplicationMicrosoftExcel;
				case "application/vnd.ms-powerpoint":
					return MediaType.ApplicationMicrosoftPowerpoint;
				case "application/msword":
					return MediaType.ApplicationMicrosoftWord;
				case "application/octet-stream":
					return MediaType.ApplicationOctetStream;
				case "application/pdf":
					return MediaType.ApplicationPdf;
				case "application/xml":
					return MediaType.ApplicationXml;
				case "application/zip":
					return MediaType.ApplicationZip;
				case "image/bmp":
					return MediaType.ImageBmp;
				case "image/gif":
					return MediaType.ImageGif;
				case "image/jpeg":
					return MediaType.ImageJpeg;
				case "image/png":
					return MediaType.ImagePng;
				case "multipart/form-data":
					return MediaType.MultipartFormData;
				case "text/html":
					return MediaType.TextHtml;
				case "text/plain":
					return MediaType.TextPlain;
				case "text/xml":
					return MediaType.TextXml;
			}
			// Unknown names give null; callers must handle the missing value.
			return null;
		}
		/// <summary>
		/// Returns the name of a media type.
		/// </summary>
		/// <param name="mediaType"></param>
		/// <returns>A media type name.</returns>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public static string GetMediaTypeName(MediaType mediaType)
		{
			// This switch must stay in step with GetMediaType so a name read back maps to the same
			// member.
			switch (mediaType)
			{
				case MediaType.ApplicationFormUrlEncoded:
					return "application/x-www-form-urlencoded";
				case MediaType.ApplicationJson:
					return "application/json";
				case MediaType.ApplicationMicrosoftExcel:
					return "application/vnd.ms-excel";
				case MediaType.ApplicationMicrosoftPowerpoint:
					return "application/vnd.ms-powerpoint";
				case MediaType.ApplicationMicrosoftWord:
					return "application/msword";
				case MediaType.ApplicationOctetStream:
					return "application/octet-stream";
				case MediaType.ApplicationPdf:
					return "application/pdf";
				case MediaType.ApplicationXml:
					return "application/xml";
				case MediaType.ApplicationZip:
					return "application/zip";
				case MediaType.ImageBmp:
					return "image/bmp";
				case MediaType.ImageGif:
					return "image/gif";
				case MediaType.ImageJpeg:
					return "image/jpeg";
				case MediaType.ImagePng:
					return "image/png";
				case MediaType.MultipartFormData:
					return "multipart/form-data";
				case MediaType.TextHtml:
					return "text/html";
				case MediaType.TextPlain:
					return "text/plain";
				case MediaType.TextXml:
					return "text/xml";
			}
			// Reached for any enum value without a case, including integers cast to MediaType.
			throw new ArgumentOutOfRangeException("mediaType");
		}
		/// <summary>
		/// Returns the name of a media type that matches a specific file extension.
		/// </summary>
		/// <param name="extension"></param>
		/// <returns>If a matching media type could be found its name is returned, otherwise "application/octet-stream" is returned.</returns>
		public static string GetMediaTypeNameFromFileExtension(string extension)
		{
			// Unknown or blank extensions fall back to "application/octet-stream".
			return GetMediaTypeNameFromFileExtension(extension, "application/octet-stream");
		}
		/// <summary>
		/// Returns the name of a media type that matches a specific file extension.
		/// </summary>
		/// <param name="extension"></param>
		/// <param name="defaultMediaTypeName"></param>
		/// <returns>If a matching media type could be found its name is returned, otherwise the default media type name is returned.</returns>
		public static string GetMediaTypeNameFromFileExtension(string extension, string defaultMediaTypeName)
		{
			if (string.IsNullOrWhiteSpace(extension) == true)
				return defaultMediaTypeName;
			// Leading and trailing dots are removed and case is folded, so ".jpg", "JPG." and
			// "Jpg" all match "JPG"; inner dots remain, so "tar.gz" matches nothing.
			extension = extension.Trim(new char[] { '.' }).ToUpperInvariant();
			switch (extension)
			{
				// The OpenXML extensions below share the media type of their older formats.
				case "BIN":
				case "EXE":
					return "application/octet-stream";
				case "BMP":
					return "image/bmp";
				case "DOC":
				case "DOCX":
				case "DOT":
					return "application/msword";
				case "GIF":
					return "image/gif";
				case "HTM":
				case "HTML":
					return "text/html";
				case "JPE":
				case "JPEG":
				case "JPG":
					return "image/jpeg";
				case "PDF":
					return "application/pdf";
				case "PNG":
					return "image/png";
				case "PPT":
				case "PPTX":
					return "application/vnd.ms-powerpoint";
				case "TXT":
					return "text/plain";
				case "XLS":
				case "XLSX":
				case "XLT":
					return "application/vnd.ms-excel";
				case "ZIP":
					return "application/zip";
			}
			// The default is returned as given and may be null.
			return defaultMediaTypeName;
		}
	}
}
