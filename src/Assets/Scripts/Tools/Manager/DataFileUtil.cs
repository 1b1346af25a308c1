/*
 * Turns objects into XML text and back with XmlSerializer, and writes or reads that text as whole
 * files. The caller passes the type both ways, and text must be read back with the type it was
 * written with.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

//存档文件读写（XML序列化）
public class DataFileUtil
{
	//对象序列化为XML字符串
	public string SerializeObject(object pObject, System.Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		using (MemoryStream memoryStream = new MemoryStream())
		{
			// UTF8Encoding(false) writes no byte order mark, so the decoded string carries no
			// leading BOM character.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false));
			xs.Serialize(xmlTextWriter, pObject);
			// Flushing pushes buffered output into the stream before ToArray reads it.
			xmlTextWriter.Flush();
			return Encoding.UTF8.GetString(memoryStream.ToArray());
		}
	}

	//XML字符串反序列化为对象
	public object DeserializeObject(string pXmlizedString, System.Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		using (StringReader reader = new StringReader(pXmlizedString))
		{
			return xs.Deserialize(reader);
		}
	}

	//创建XML文件
	public void CreateXML(string fileName, string thisData)
	{
		File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
	}

	//读取XML文件
	public string LoadXML(string fileName)
	{
		return File.ReadAllText(fileName, Encoding.UTF8);
	}

	//文件是否存在
	public bool hasFile(string fileName)
	{
		return File.Exists(fileName);
	}
}
