using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace System
{
    /// <summary>
    /// Yardımci ek işlemler için kullanılan küme sınıfıdır.
    /// </summary>
    public static class XmlParserExtension
    {

        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür. Daha sonra json formatını ilgili nesneye dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüşüm değer tipidir</typeparam>
        /// <param name="xml">XML verisi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns><typeparamref name="T">T</typeparamref></returns>
        public static T[] XmlToObject_<T>(this string xml, string tagName, params string[] listTypeFieldNames) where T : class, new()
        {
            // The parameterless-culture overload pins conversion to InvariantCulture, not the
            // current thread culture, so numbers and dates parse the same on every machine.
            return XmlToObject_<T>(xml, tagName, CultureInfo.InvariantCulture, listTypeFieldNames);
        }


        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür. Daha sonra json formatını ilgili nesneye dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüşüm değer tipidir</typeparam>
        /// <param name="xml">XML verisi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns><typeparamref name="T">T</typeparamref></returns>
        /// <remarks>Culture değeri dönüşüm kuralı verilmezse varsayılan value <c>en-US</c> olarak otomatik oluşturulur</remarks>
        public static T[] XmlToObject_<T>(this string xml, string tagName, CultureInfo culture, params string[] listTypeFieldNames) where T : class, new()
        {
            // XDocument.Parse throws on malformed XML, and on a null or empty string, before any
            // element is looked at.
            var docx = XDocument.Parse(xml);
            return docx.XmlToObject_<T>(tagName, culture, listTypeFieldNames);
        }

        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür. Daha sonra json formatını ilgili nesneye dönüşler.
        /// </summary>
        /// <typeparam name="T">Dönüşüm değer tipidir</typeparam>
        /// <param name="docx">XDocument nesnesi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns><typeparamref name="T">T</typeparamref></returns>
        public static T[] XmlToObject_<T>(this XDocument docx, string tagName, params string[] listTypeFieldNames) where T : class, new()
        {
            return docx.XmlToObject_<T>(tagName, CultureInfo.InvariantCulture, listTypeFieldNames);
        }


        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür. Daha sonra json formatını ilgili nesneye dönüşler.
        /// </summary>
        /// <typeparam name="T">Dönüşüm değer tipidir</typeparam>
        /// <param name="docx">XDocument nesnesi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="culture">Dönüşüm Programı kültür tanımı (en-US)</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns><typeparamref name="T">T</typeparamref></returns>
        public static T[] XmlToObject_<T>(this XDocument docx, string tagName, CultureInfo culture, params string[] listTypeFieldNames) where T : class, new()
        {
            // Each matched element becomes its own JSON string, and each string is then
            // deserialized on its own, so the result array has one T per matched element, in
            // document order.
            var xmlNodesJsonList = docx.XmlToJson_(tagName, culture, listTypeFieldNames);
            return Helper.JsonToObject<T>(xmlNodesJsonList, culture);
        }

        internal static class Helper
        {
            /// <summary>
            /// Deserialization uses Newtonsoft with only the culture set; a JSON string that does
            /// not fit T throws and the whole call fails.
            /// </summary>
            internal static T[] JsonToObject<T>(string[] xmlNodesJsonList, CultureInfo culture)
            {
                var options = new Newtonsoft.Json.JsonSerializerSettings { Culture = culture };
                // An element whose JSON holds a property T does not have is ignored by the default
                // Newtonsoft settings rather than raising an error.
                return xmlNodesJsonList.Select(e => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(e, options)).ToArray();
            }
        }

        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür.
        /// </summary>
        /// <param name="docx">XDocument nesnesi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="culture">Dönüşüm Programı kültür tanımı (en-US)</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns>Jsin String Array</returns>
        /// <remarks>Culture Kuralı eğer ki parametre içine gönderilmezse otamitik olarak <c>en-US</c> üretecektir.</remarks>
        public static string[] XmlToJson_(this XDocument docx, string tagName, CultureInfo culture, params string[] listTypeFieldNames)
        {
            // Only elements with child elements match; a leaf element with the tag name, even one
            // with text, is skipped. Matching is on the local name, so namespace prefixes are
            // ignored, and nested matches each produce their own entry.
            var docs = docx.Descendants().Where(e => e.Name.LocalName == tagName && e.HasElements).ToList();
            var responseDocxList = new List<string>();



            foreach (var itemDocx in docs)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Each match is reloaded into a separate XmlDocument so the json:Array attributes
                // added below stay out of the caller's XDocument.
                xmlDoc.LoadXml(itemDocx.ToString());
                // The json namespace must be declared on the root so Newtonsoft recognises the
                // json:Array attributes added below.
                xmlDoc.DocumentElement.SetAttribute("xmlns:json", "http://james.newtonking.com/projects/json");


                foreach (string item in listTypeFieldNames)
                {

                    // The XPath "//" searches the whole fragment, so a field name matches at any
                    // depth inside the element, not only among its direct children. As with the
                    // tag name, the local name is matched, so a default namespace does not hide
                    // the field. A name holding a quote makes SelectNodes throw.
                    foreach (XmlNode childNode in xmlDoc.SelectNodes("//*[local-name()='" + item + "']"))
                    {
                        // json:Array="true" makes Newtonsoft emit the element as a JSON array even
                        // when it occurs only once. Without it a single child would become an
                        // object and would fail to deserialize into a list property.
                        XmlAttribute newAttribute = xmlDoc.CreateAttribute("json", "Array", "http://james.newtonking.com/projects/json");
                        newAttribute.InnerText = "true";
                        childNode.Attributes.Append(newAttribute);
                    }
                }

                // omitRootObject drops the matched element's own name, so the JSON fields line up
                // directly with T's properties.
                string data = Newtonsoft.Json.JsonConvert.SerializeXmlNode(xmlDoc, Newtonsoft.Json.Formatting.Indented, omitRootObject: true);

                responseDocxList.Add(data);
            }

            // When no element matches, the result is an empty array rather than null.
            return responseDocxList.ToArray();
        }

        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür.
        /// </summary>
        /// <param name="xml">XML verisi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns>Jsin String Array</returns>
        public static string[] XmlToJson_(this string xml, string tagName, params string[] listTypeFieldNames)
        {
            return xml.XmlToJson_(tagName, CultureInfo.InvariantCulture, listTypeFieldNames);
        }

        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür.
        /// </summary>
        /// <param name="xml">XML verisi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="culture">Dönüşüm Programı kültür tanımı (en-US)</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns>Jsin String Array</returns>
        /// <remarks>Culture Kuralı eğer ki parametre içine gönderilmezse otamitik olarak <c>en-US</c> üretecektir.</remarks>
        public static string[] XmlToJson_(this string xml, string tagName, CultureInfo culture, params string[] listTypeFieldNames)
        {
            var docx = XDocument.Parse(xml);
            return docx.XmlToJson_(tagName, culture, listTypeFieldNames);
        }



        /// <summary>
        /// Xml dosyasında belirtilen etiket(lar)ı güvenlik kuralları gereği json formatına dönüştürür.
        /// </summary>
        /// <param name="docx">XDocument nesnesi</param>
        /// <param name="tagName">Dönüştürmek istediğinz XML nod etiketi adı</param>
        /// <param name="listTypeFieldNames">Liste olarak kabul etmesini istediğiniz etiket sayısı</param>
        /// <returns>Jsin String Array</returns>
        public static string[] XmlToJson_(this XDocument docx, string tagName, params string[] listTypeFieldNames)
        {
            return docx.XmlToJson_(tagName, CultureInfo.InvariantCulture, listTypeFieldNames);
        }

    }
}
