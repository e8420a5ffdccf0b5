/*
 * Generic helper that deserializes XML into a T with XmlSerializer, from either a string or UTF-8
 * bytes. Both overloads return a fresh T for empty input and the deserialized object on success.
 * On failure they log the exception to the TraceTool error channel and return default(T).
 */
using System;
using System.Text;

namespace SELDAVIK.XUpdater.Data
{    
    public class xmlParse<T> where T : new()
    {
        public static T Parse(string XMLString)
        {

            T return_value = default(T);
            // For reference types default(T) is null, so this swaps in a new instance; empty input
            // then yields an empty object rather than null.
            if (return_value == null) return_value = new T();

            // XMLString must not be null, since reading Length would throw before the try block.
            if (XMLString.Length > 0)
            {
                System.IO.StringReader XMLStream = new System.IO.StringReader(XMLString);

                try
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    return_value = (T)serializer.Deserialize(XMLStream);
                }
                catch (Exception ex)
                {
                    // For class types callers get null here, unlike the empty-input case.
                    return_value = default(T);
                    TraceTool.TTrace.Error.SendValue(String.Format("### Exception {0}", System.Reflection.MethodBase.GetCurrentMethod().ToString()), ex);
                }
            }
            return return_value;
        }


        public static T Parse(byte[] bytes)
        {
            // Decodes the bytes as UTF-8 and later encodes them back into a MemoryStream for the
            // serializer; an empty array yields a new T.
            string XMLString = System.Text.Encoding.UTF8.GetString(bytes);
            T return_value = default(T);
            if (return_value == null) return_value = new T();

            if (XMLString.Length > 0)
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(XMLString)))
                    {
                        return_value = (T)serializer.Deserialize(ms);
                    }
                }
                catch (Exception ex)
                {
                    return_value = default(T);
                    TraceTool.TTrace.Error.SendValue(String.Format("### Exception {0}", System.Reflection.MethodBase.GetCurrentMethod().ToString()), ex);
                }
            }
            return return_value;
        }
    }
}
