// Stand-in for the XMLParser script (global namespace): XMLNode/XMLNodeList over System.Xml, paths like "roots>0>child".
using System.Collections;
using System.Xml;

// A node is a table: "@attr" -> value, child element name -> XMLNodeList of those children.
public class XMLNode : Hashtable {
	// Never null: a missing path gives an empty list.
	public XMLNodeList GetNodeList(string path) { return GetObject(path) as XMLNodeList ?? new XMLNodeList(); }
	public string GetValue(string path) { return GetObject(path) as string; }
	public int GetIntValue(string path) { int v; return int.TryParse(GetValue(path), out v) ? v : 0; }
	public uint GetUintValue(string path) { uint v; return uint.TryParse(GetValue(path), out v) ? v : 0; }

	object GetObject(string path) {
		object cur = this;
		foreach (string part in path.Split('>')) {
			if (cur is XMLNode node) cur = node[part];
			else if (cur is XMLNodeList list) {
				int i;
				if (!int.TryParse(part, out i) || i < 0 || i >= list.Count) return null;
				cur = list[i];
			} else return null;
			if (cur == null) return null;
		}
		return cur;
	}
}

public class XMLNodeList : ArrayList { }

public class XMLParser {
	// The document node, whose single entry is the root element's name -> a list of one element node.
	public XMLNode Parse(string content) {
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(content.TrimStart('\uFEFF'));
		XMLNode top = new XMLNode();
		Add(top, doc.DocumentElement);
		return top;
	}
	static void Add(XMLNode parent, XmlElement e) {
		XMLNode node = new XMLNode();
		foreach (XmlAttribute a in e.Attributes) node["@" + a.Name] = a.Value;
		foreach (XmlNode child in e.ChildNodes) if (child is XmlElement ce) Add(node, ce);
		XMLNodeList list = parent[e.Name] as XMLNodeList;
		if (list == null) { list = new XMLNodeList(); parent[e.Name] = list; }
		list.Add(node);
	}
}
