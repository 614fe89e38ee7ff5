/// <summary>
/// Serializes a reference-type object to an XML string with XmlSerializer built for the static type
/// T, and returns an empty string for a null object. ToXML_ keeps the writer's default output,
/// including the XML declaration. ToNsFreeXML_ indents the output, omits the declaration, and
/// passes a namespace table that holds only the empty name, so the serializer adds no xsi or xsd
/// prefix declarations to the root.
/// </summary>
public static class Serializer
    {
        public static string ToXML_<T>(this T value) where T : class
        {
            if (value == null) return string.Empty;

            using (var stringWriter = new System.IO.StringWriter())
            using (var xmlWriter = System.Xml.XmlWriter.Create(stringWriter))
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                serializer.Serialize(xmlWriter, value);
                // A StringWriter reports UTF-16 as its encoding, so the declaration written here
                // names utf-16 even though the text is an ordinary .NET string.
                return stringWriter.ToString();
            }
        }

        public static string ToNsFreeXML_<T>(this T value) where T : class
        {
            if (value == null) return string.Empty;

            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings

            {
                Indent = true,
                OmitXmlDeclaration = true
            };

            System.Xml.Serialization.XmlSerializerNamespaces namespaces = new System.Xml.Serialization.XmlSerializerNamespaces(

                new System.Xml.XmlQualifiedName[] {

                    System.Xml.XmlQualifiedName.Empty

                });

            using (var txtWriter = new System.IO.StringWriter())

            {

                using (var xmlWriter = System.Xml.XmlWriter.Create(txtWriter, settings))

                {

                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

                    serializer.Serialize(xmlWriter, value, namespaces);

                    return txtWriter.ToString();

                }

            }
        }
    }
