/*
 * Writes text into a new package file at path, with a main XML part and a second part whose
 * content is the text between two fixed strings from StringTable.ays. The main XML holds the text
 * either directly in nested element, run and text nodes, or only as an element whose attribute
 * names the relationship linking the main part to the second part. Both modes create the second
 * part and that relationship. A package-level relationship points at the main part.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Xml;

public sealed class PackageWriter
{
    // Methods
    public PackageWriter()
    {
    }

    public void SaveWithAttribute(string text, string path)
    {
        WritePackage(path, text, true);
    }

    public void SaveWithTextNode(string text, string path)
    {
        WritePackage(path, text, false);
    }

    private static void WritePackage(string path, string text, bool useChunkReference)
    {
        string mainNamespace = StringTable.ays(1503840248);
        // FileMode.Create replaces any existing file at path; the package stays open until Close
        // at the end, which writes everything out.
        Package package = Package.Open(path, FileMode.Create, FileAccess.ReadWrite);
        XmlDocument document = new XmlDocument();
        XmlElement root = document.CreateElement(StringTable.ays(1503840315), mainNamespace);
        document.AppendChild(root);
        XmlElement body = document.CreateElement(StringTable.ays(1503840268), mainNamespace);
        root.AppendChild(body);
        if (useChunkReference)
        {
            string attributeNamespace = StringTable.ays(1503840281);
            XmlElement chunk = document.CreateElement(StringTable.ays(1503840339), mainNamespace);
            // The attribute value uses the same StringTable.ays key as the relationship id created
            // on the main part at the end, so this element refers to the second part through that
            // relationship.
            XmlAttribute idAttribute = chunk.Attributes.Append(document.CreateAttribute(StringTable.ays(1503840420), attributeNamespace));
            idAttribute.Value = StringTable.ays(1503840447);
            body.AppendChild(chunk);
        }
        else
        {
            XmlElement paragraph = document.CreateElement(StringTable.ays(1503840394), mainNamespace);
            body.AppendChild(paragraph);
            XmlElement run = document.CreateElement(StringTable.ays(1503840388), mainNamespace);
            paragraph.AppendChild(run);
            XmlElement textElement = document.CreateElement(StringTable.ays(1503840414), mainNamespace);
            run.AppendChild(textElement);
            XmlNode textNode = document.CreateNode(XmlNodeType.Text, StringTable.ays(1503840414), mainNamespace);
            textNode.Value = text;
            textElement.AppendChild(textNode);
        }

        Uri documentUri = new Uri(StringTable.ays(1503840488), UriKind.Relative);
        PackagePart documentPart = package.CreatePart(documentUri, StringTable.ays(1503840497));
        StreamWriter writer = new StreamWriter(documentPart.GetStream(FileMode.Create, FileAccess.Write));
        document.Save(writer);
        // Closing the writer pushes the XML into the part stream before the package is flushed and
        // the package-level relationship to this part is added.
        writer.Close();
        package.Flush();
        package.CreateRelationship(documentUri, TargetMode.Internal, StringTable.ays(1503840536), StringTable.ays(1503840673));
        package.Flush();

        // Built from the same StringTable.ays key as documentUri, so GetPart fetches the part
        // written above and the relationship below starts from it.
        Uri mainUri = new Uri(StringTable.ays(1503840488), UriKind.Relative);
        PackagePart mainPart = package.GetPart(mainUri);
        Uri chunkUri = new Uri(StringTable.ays(1503840700), UriKind.Relative);
        string chunkContent = StringTable.ays(1503840666) + text + StringTable.ays(1503803190);
        // The text is written as UTF-8 bytes between the fixed prefix and suffix, in both modes.
        byte[] chunkBytes = Encoding.UTF8.GetBytes(chunkContent);
        PackagePart chunkPart = package.CreatePart(chunkUri, StringTable.ays(1503840823));
        using (Stream chunkStream = chunkPart.GetStream())
        {
            chunkStream.Write(chunkBytes, 0, chunkBytes.Length);
        }
        // Relationship targets are stored relative to their source part, so the second part's URI
        // is made relative to the main part's URI first.
        Uri relativeUri = PackUriHelper.GetRelativeUri(mainUri, chunkUri);
        mainPart.CreateRelationship(relativeUri, TargetMode.Internal, StringTable.ays(1503840775), StringTable.ays(1503840447));
        package.Close();
    }
}
