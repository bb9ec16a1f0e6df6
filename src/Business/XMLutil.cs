/*
 * Converts objects to and from XML with XmlSerializer and signs a string with an MD5 digest. Every
 * read goes through SafeReaderSettings. The two Deserialize overloads turn any failure inside
 * their try into a null result with a message in BakStr. DeserializeObj and both serializers let
 * exceptions reach the caller.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;

namespace WinCAB58.Business
{
    /// <summary>
    /// XML转换工具类
    /// </summary>
    public class XmlUtil
    {
        /// <summary>
        /// Prohibit makes the reader throw when the input contains a DTD, and a null resolver stops
        /// it fetching any external resource.
        /// </summary>
        private static XmlReaderSettings SafeReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return settings;
        }

        #region 反序列化
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="xml">XML字符串</param>
        /// <returns></returns>
        public static object Deserialize(Type type, string xml,out string BakStr)
        {
            // Assigned first so the out value exists on every path and stays empty on success.
            BakStr = string.Empty;
            // A bare & is escaped; one that already starts an entity stays as it is.
            xml = System.Text.RegularExpressions.Regex.Replace(xml, "&(?!(#[0-9]+|#x[0-9a-fA-F]+|[A-Za-z][A-Za-z0-9]*);)", "&#38;");
            // The & replacement runs before this try, so a null xml throws to the caller instead
            // of filling BakStr. For example, a & b becomes a &#38; b, while &amp; is left alone.
            try
            {
                using (StringReader sr = new StringReader(xml))
                {
                    XmlSerializer xmldes = new XmlSerializer(type);
                    return xmldes.Deserialize(XmlReader.Create(sr, SafeReaderSettings()));
                }
            }
            catch (Exception e)
            {
                // XmlSerializer wraps parse errors in an outer exception, so the inner message,
                // when present, is the more specific one; only one level is unwrapped.
                BakStr = (e.InnerException ?? e).Message;
                return null;
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="stream">XML数据流</param>
        /// <returns></returns>
        public static object Deserialize(Type type, Stream stream, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                XmlSerializer xmldes = new XmlSerializer(type);
                // The settings keep the default CloseInput of false, so the caller's stream stays
                // open and remains the caller's to dispose.
                return xmldes.Deserialize(XmlReader.Create(stream, SafeReaderSettings()));
            }
            catch (Exception e)
            {
                // Unlike the string overload, only the outer message is kept.
                BakStr = e.Message;
                return null;
            }
        }
        #endregion

        #region 序列化
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="obj">对象</param>
        /// <returns></returns>
        public static string Serializer(Type type, object obj)
        {
            MemoryStream Stream = new MemoryStream();
            XmlSerializer xml = new XmlSerializer(type);
            try
            {
                //序列化对象
                xml.Serialize(Stream, obj);
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            // Serialize leaves the position at the end, so it is rewound before the text is read
            // back.
            Stream.Position = 0;
            StreamReader sr = new StreamReader(Stream);
            string str = sr.ReadToEnd();
            sr.Dispose();
            Stream.Dispose();
            return str;
        }
        #endregion

        #region XML 反序列化
        /// <summary>
        /// XML 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T DeserializeObj<T>(string xml)
        {
            XmlSerializer mySerializer = new XmlSerializer(typeof(T));
            StringReader sr = new StringReader(xml);
            object obj = mySerializer.Deserialize(XmlReader.Create(sr, SafeReaderSettings()));
            sr.Dispose();
            return (T)obj;
        }
        #endregion

        #region XML 序列化
        /// <summary>
        /// XML 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string SerializeObj<T>(T t,bool NoHead = false)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            XmlWriterSettings settings = new XmlWriterSettings();
            // These settings reach only the NoHead branch; the other branch writes to the
            // StringWriter directly and so keeps a declaration, which names utf-16.
            settings.OmitXmlDeclaration = true;
            settings.Encoding = Encoding.UTF8;
            StringWriter sw = new StringWriter();
            if (NoHead)
            {
                //添加序列化对象的方法
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // An empty prefix/namespace pair keeps the serializer from adding the xsi and xsd
                // namespace declarations to the root element.
                ns.Add("","");
                // The settings leave out the XML declaration.
                XmlWriter xw = XmlWriter.Create(sw, settings);
                xmlSerializer.Serialize(xw, t, ns);
                // The XmlWriter buffers, so it must be flushed before the StringWriter holds the
                // full text.
                xw.Flush();
                return sw.ToString();
            }
            else
            {
                //写入XML
                xmlSerializer.Serialize(sw, t);
                return sw.ToString();
            }           
        }
        #endregion

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="md5Key"></param>
        /// <returns></returns>
        public static string MD5Sign(string xmlDoc, string md5Key)
        {
            // The key is appended after the document before hashing; the 16-byte MD5 digest always
            // encodes to 24 Base64 characters.
            string inputContent = xmlDoc + md5Key;
            MD5 md5 = MD5.Create();
            byte[] resultBuffer = md5.ComputeHash(Encoding.UTF8.GetBytes(inputContent));
            return Convert.ToBase64String(resultBuffer);
        }
    }
}
