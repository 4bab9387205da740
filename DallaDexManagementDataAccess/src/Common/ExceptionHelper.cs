/*
 * Builds a client SOAP fault whose detail holds an exception_info element with the message text
 * and a numeric fault_code attribute, so callers can read the code back from the fault.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;
using System.IO;
using System.Text;

namespace Common
{
	public class ExceptionHelper
	{
		public const string uri = "http://belvofen.example/DallaDex/Management/Exceptions/";
		public static SoapException CreateRemoteException(string msg, Exception inner, 
			int faultCode)
		{
			StringBuilder sb = new StringBuilder();
			StringWriter sw = new StringWriter(sb);
			XmlTextWriter writer = new XmlTextWriter(sw);
			writer.WriteStartElement(SoapException.DetailElementName.Name,
				SoapException.DetailElementName.Namespace);
			writer.WriteStartElement("exception_info");
			// The prefix e binds fault_code to the uri namespace; faultCode 5 gives
			// e:fault_code="5".
			writer.WriteAttributeString("e", "fault_code", uri, faultCode.ToString());
			writer.WriteString(msg);
			writer.WriteEndElement();
			writer.WriteEndElement();

			XmlDocument doc = new XmlDocument();
			// The written text is reparsed so that SoapException receives the detail as an
			// XmlNode.
			doc.LoadXml(sb.ToString());

			return new SoapException(msg, SoapException.ClientFaultCode, uri,
				doc.DocumentElement);
		}
	}

}
