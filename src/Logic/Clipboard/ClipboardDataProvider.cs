/*
 * Turns a list of remote users into clipboard text and back: XmlSerializer writes the list as XML
 * into memory, the bytes are Base64-encoded, and GetFromString reverses both steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace RE434Manager.Logic.Clipboard
{
    public class ClipboardDataProvider
    {
        public static String GetAsString(List<RemoteDeviceUser> users)
        {
            var xs = new XmlSerializer(typeof(List<RemoteDeviceUser>));
            var str = new MemoryStream();

            xs.Serialize(str, users);
            var ret = Convert.ToBase64String(str.ToArray());
            str.Close();
            return ret;
        }

        public static List<RemoteDeviceUser> GetFromString(String base64string)
        {
            var xs = new XmlSerializer(typeof(List<RemoteDeviceUser>));
            // Text that is not valid Base64 makes Convert.FromBase64String throw a FormatException
            // before any XML is read.
            var str = new MemoryStream(Convert.FromBase64String(base64string));
            // The reader rejects DTDs and resolves no external resources while parsing pasted
            // text.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            var xmlReader = XmlReader.Create(str, settings);
            var ret = (List<RemoteDeviceUser>)xs.Deserialize(xmlReader);
            str.Close();
            return ret;
        }
    }
}
