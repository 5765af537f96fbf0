/*
 * Holds a mutable tree of XML elements, each with a tag, attributes, joined text and ordered
 * children, and reads and writes that tree as XML text. ParseFromFile reads a whole file into a
 * string for ParseFromString, which opens an XmlTextReader and hands it to Parse and the recursive
 * _Parse that build the tree node by node; GenerateXML turns it back into text through WriteXml.
 * Typed getters and setters reach nodes by dot-separated tag paths, which _Find resolves
 * case-insensitively and can extend with new nodes. Durations are stored as colon-separated text,
 * converted by DurationToDouble and DoubleToDuration. Each attached child keeps a parent link,
 * which Remove and RemoveChildren depend on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Text;
using System.Globalization;

namespace JobFile
{
public class XmlNode {

	/// <summary>
	/// Element name; it stays "unknown" only for a node made with the public constructor and never
	/// parsed or named.
	/// </summary>
	String
		tag = "unknown";

	public String Tag {
		get {
			return tag;
		}
	}

	Dictionary<String,String>
		attributes = new Dictionary<String, String>();
	/// <summary>
	/// Text content; _Parse appends every text node of the element here, so text split by child
	/// elements or comments is joined into one string.
	/// </summary>
	String
		value = "";

	List<XmlNode>
		children = new List<XmlNode>();
	/// <summary>
	/// Set by _Parse, CreateNode and _Find whenever a child is attached; it stays null for a root
	/// node.
	/// </summary>
	XmlNode
		parent = null;

	/// <summary>
	/// XmlTextWriter writes its TextWriter's encoding into the declaration, and a plain
	/// StringWriter reports UTF-16; overriding Encoding lets GenerateXML declare the encoding it
	/// passes in.
	/// </summary>
	private class StringWriterWithEncoding : StringWriter {
		private Encoding _Encoding;
		public StringWriterWithEncoding(
			StringBuilder builder,
			Encoding encoding
		) : base(builder) {
			_Encoding = encoding;
		}
		public override Encoding Encoding {
			get {
				return _Encoding;
			}
		}
	}

	public XmlNode ()
	{
	}
	
	/// <summary>
	/// The "xml" tag makes WriteXml emit a document declaration instead of an element, matching the
	/// node _Parse builds from a parsed declaration.
	/// </summary>
	public static XmlNode CreateRootElement() {
		XmlNode root = new XmlNode();
		root.tag = "xml";
		return root;
	}

	/// <summary>
	/// Returns the live list, so a caller that adds or removes items changes the tree directly,
	/// without parent links being set.
	/// </summary>
	public List<XmlNode> GetChildren () {
		return children;
	}

	/// <summary>
	/// Only direct children are searched, tags compare case-insensitively, and the result is a new
	/// list.
	/// </summary>
	public List<XmlNode> GetMatchingChildren (string lookForTag) {
		List<XmlNode> result = new List<XmlNode>();
		foreach (XmlNode child in GetChildren()) {
			if (child.tag.ToLowerInvariant() == lookForTag.ToLowerInvariant()) {
				result.Add(child);
			}
		}
		return result;
	}

	public List<String> GetAttributes() {
		return new List<String>(attributes.Keys);
	}

	/// <summary>
	/// Whitespace nodes are dropped so _Parse only meets elements, text, comments and end tags; a
	/// null XmlResolver keeps the reader from fetching external resources. The first Read places
	/// the reader on the first node, which _Parse expects.
	/// </summary>
	public bool ParseFromString (String xml, out String errors) {
		System.Xml.XmlTextReader
			reader = new XmlTextReader(new StringReader(xml));
		errors = "";
		reader.WhitespaceHandling = WhitespaceHandling.None;
		reader.XmlResolver = null;
		try {
			if (reader.Read() == false) {
				return false;
			}
		}
		catch (XmlException e) {
			errors += e.Message;
			return false;
		}
		bool result = Parse(reader, out errors);
		reader.Close();
		return result;
	}

	/// <summary>
	/// Any exception while opening or reading the file, such as a missing path, returns false with
	/// its message.
	/// </summary>
	public bool ParseFromFile (String filename, out String errors) {
		String
			text = "";
		StreamReader
			reader = null;
		try {
			reader = new StreamReader(filename);
			text = reader.ReadToEnd();
			reader.Dispose();
		}
		catch (System.Exception e) {
			errors = e.Message;
			if (reader != null) {
				reader.Dispose();
			}
			return false;
		}
		return ParseFromString(text, out errors);
	}

#region Parse

	/// <summary>
	/// Builds this node from the reader's current node and leaves the reader on this element's end
	/// tag, or on the element itself when it is empty, so the caller's next Read moves past it.
	/// Running out of input while skipping comments counts as success.
	/// </summary>
	private bool _Parse (System.Xml.XmlTextReader reader, out String errors) {
		errors = "";
		while (reader.NodeType == XmlNodeType.Comment) {
			if (!reader.Read()) {
				return true;
			}
		}
		// A declaration becomes a node tagged "xml" whose version and encoding are attributes and
		// whose child is the root element; CDATA, processing instructions and other node types
		// fail here.
		if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.XmlDeclaration) {
			errors = "Unsupported node type " + reader.NodeType.ToString();
			return false;
		}
		tag = reader.Name;
		// IsEmptyElement must be read before MoveToAttribute moves the reader onto an attribute
		// node, where it no longer describes the element.
		bool
			isEmpty = reader.IsEmptyElement;
		if (reader.HasAttributes) {
			for (int i = 0; i < reader.AttributeCount; i++) {
				reader.MoveToAttribute(i);
				attributes[reader.Name] = reader.Value;
			}
		}
		if (isEmpty) {
			return true;
		}
		// After a declaration this Read reaches the document's root element, which the loop parses
		// as a child.
		if (!reader.Read()) {
			return true;
		}
		while (reader.NodeType == XmlNodeType.Comment) {
			if (!reader.Read()) {
				return true;
			}
		}
		while (true) {
			// The end tag of this element; the reader is left on it for the caller.
			if (reader.NodeType == XmlNodeType.EndElement) {
				break;
			}
			XmlNode
				child = new XmlNode();
			if (reader.NodeType == XmlNodeType.Text) {
				value = value + reader.Value;
			}
			else {
				// A failing child stops the whole parse with its message. Trace: "<a>x<b/>y</a>"
				// gives a.value "xy" and one child b.
				if (!child._Parse(reader, out errors)) {
					return false;
				}
				child.parent = this;
				children.Add(child);
			}
			// At end of input, such as after the root element under a declaration, the loop ends
			// and the parse succeeds.
			if (!reader.Read()) {
				break;
			}
			while (reader.NodeType == XmlNodeType.Comment) {
				if (!reader.Read()) {
					return true;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Only XmlException, such as from mismatched tags, becomes a false result with its message;
	/// other exceptions propagate.
	/// </summary>
	private bool Parse (System.Xml.XmlTextReader reader, out String errors) {
		errors = "";
		try {
			return _Parse(reader, out errors);
		}
		catch (System.Xml.XmlException e) {
			errors = e.Message;
			return false;
		}
	}
#endregion

	/// <summary>
	/// Prints the subtree to the console, adding two spaces of padding per level.
	/// </summary>
	public void Dump (string padding) {
		Console.WriteLine("{0} TAG: {1}", padding, tag);
		Console.WriteLine("{0} TEXT: {1}", padding, value);
		foreach (KeyValuePair<String,String> n in attributes) {
			Console.WriteLine("{0}  {1}= {2}", padding, n.Key, n.Value);
		}
		foreach (XmlNode c in children) {
			c.Dump(padding + "  ");
		}
	}

	/// <summary>
	/// Leaf nodes go on one line; a node with children puts its text right after the start tag,
	/// each child on its own line two spaces deeper, and its end tag indented like its start.
	/// WriteFullEndElement writes "&lt;a&gt;&lt;/a&gt;" rather than "&lt;a/&gt;" for empty nodes.
	/// </summary>
	public bool WriteXml (XmlTextWriter writer, string indent, bool sortAttributes) {
		if (indent != "") {
			writer.WriteWhitespace(indent);
		}
		if (tag == "xml") {
			writer.WriteStartDocument();
		}
		else {
			writer.WriteStartElement(tag);
		}
		if (tag != "xml") {	// Skipping the attributes of the "xml" header makes diff tools much more useful!!
			if (sortAttributes) {
				List<string> attributeKeys = new List<string>(attributes.Keys);
				// Sorting gives the same attribute order on every write, whatever order the
				// attributes were added in.
				attributeKeys.Sort();
				foreach (string attribute in attributeKeys) {
					writer.WriteAttributeString(attribute, null, attributes[attribute]);
				}
			}
			else {
				foreach (KeyValuePair<String,String> pair in attributes) {
					writer.WriteAttributeString(pair.Key, null, pair.Value);
				}
			}
		}
		if (value != "") {
			writer.WriteString(value);
		}
		if (children.Count > 0) {
			writer.WriteWhitespace("\r\n");
			foreach (XmlNode child in children) {
				child.WriteXml(writer, indent + "  ", sortAttributes);
			}
			if (indent != "") {
				writer.WriteWhitespace(indent);
			}
		}
		if (tag == "xml") {
			writer.WriteEndDocument();
		}
		else {
			writer.WriteFullEndElement();
		}
		writer.WriteWhitespace("\r\n");
		return true;
	}

	public string GenerateXML (bool sortAttributes) {
		var sb = new StringBuilder();
		// Nothing is closed; the builder is read after Flush pushes out buffered output.
		var xmlwriter = new System.Xml.XmlTextWriter(new StringWriterWithEncoding(sb, Encoding.UTF8));
		WriteXml(xmlwriter, "", sortAttributes);
		xmlwriter.Flush();
		return sb.ToString();
	}

#region Internal

	// Create a node and append it to the children
	public XmlNode CreateNode (string tag) {
		XmlNode node = new XmlNode();
		node.tag = tag;
		node.parent = this;
		children.Add(node);
		return node;
	}

	/// <summary>
	/// Resolves a path one segment at a time: for "a.b.c" it takes "a", follows the first child
	/// tagged "a" in any case, and recurses on "b.c"; an empty path means this node. With create
	/// set, each missing segment becomes a new child, so the result is never null; without it, a
	/// missing segment returns null.
	/// </summary>
	public XmlNode _Find (String dottedName, bool create) {
		if (dottedName == "") {
			return this;
		}
		String[] parts = dottedName.Split(new char[]{'.'});
		String name = parts[0];
		if (parts.Length == 1) {
			dottedName = "";
		}
		else {
			dottedName = dottedName.Substring(name.Length+1);
		}

		foreach (XmlNode child in children) {
			if (child.tag.ToLowerInvariant() == name.ToLowerInvariant()) {
				return child._Find(dottedName, create);
			}
		}

		if (create) {
			XmlNode child = new XmlNode();
			child.tag = name;
			child.parent = this;
			children.Add(child);
			return child._Find(dottedName, create);
		}

		return null;
	}

#endregion

	// Looks a valueNode in the children of 'self'
	public XmlNode Find (String dottedName) {
		return _Find(dottedName, false);
	}

	public XmlNode FindOrCreate (String dottedName) {
		return _Find(dottedName, true);
	}

	/// <summary>
	/// A missing node gives the default; only "true" in any case or "1" is true, and any other
	/// text, empty included, is false.
	/// </summary>
	public bool GetBool (String dottedName, bool defaultValue) {
		XmlNode child = Find(dottedName);
		if (child == null) {
			return defaultValue;
		}
		if (child.value.ToLowerInvariant() == "true" || child.value == "1") {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unlike the attribute getters, text that does not parse, an empty value included, throws from
	/// double.Parse instead of giving the default.
	/// </summary>
	public double GetFloat (String dottedName, double defaultValue) {
		XmlNode child = Find(dottedName);
		if (child == null) {
			return defaultValue;
		}

		return double.Parse(child.value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// As in GetFloat, unparsable or empty text throws rather than returning the default.
	/// </summary>
	public int GetInt (String dottedName, int defaultValue) {
		XmlNode child = Find(dottedName);
		if (child == null) {
			return defaultValue;
		}
		return Int32.Parse(child.value, CultureInfo.InvariantCulture);
	}

	public String GetString (String dottedName, String defaultValue) {
		XmlNode child = Find(dottedName);
		if (child == null) {
			return defaultValue;
		}
		return child.value;
	}

#region duration

	/// <summary>
	/// Turns "days:hours:minutes:seconds.fraction" into seconds; the field count sets the unit of
	/// the first field, fields past the fourth are ignored, and unparsable fields count as zero.
	/// Example "1:2:5.5": ".5" is split off, three fields remain, so 1*3600 + 2*60 + 5 + 0.5 =
	/// 3725.5.
	/// </summary>
	public static double DurationToDouble (string value) {
		int delimiter = value.IndexOf(".");
		double fraction = 0;
		if (delimiter != -1) {
			// The "0" prefix makes ".5" parse as 0.5; a fraction that fails to parse stays 0.
			double.TryParse("0" + value.Substring(delimiter), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fraction);
			value = value.Substring(0, delimiter);
		}
		String[] bits = value.Split(new char[]{':'});
		int days = 0, hours = 0, minutes = 0, seconds = 0;
		int i = 0;
		if (bits.Length >= 4) {
			Int32.TryParse(bits[i], out days);
			days *= (24 * 60 * 60);
			i++;
		}
		if (bits.Length >= 3) {
			Int32.TryParse(bits[i], out hours);
			hours *= (60 * 60);
			i++;
		}
		if (bits.Length >= 2) {
			Int32.TryParse(bits[i], out minutes);
			minutes *= 60;
			i++;
		}
		if (bits.Length >= 1) {
			Int32.TryParse(bits[i], out seconds);
			i++;
		}
		return days + hours + minutes + seconds + fraction;
	}

	public double GetDuration (String DottedName, double DefaultValue) {
		XmlNode child = Find(DottedName);
		if (child == null) {
			return DefaultValue;
		}

		return DurationToDouble(child.value);
	}

	public void SetBool(String DottedName, bool Value) {
		XmlNode child = FindOrCreate(DottedName);
		if (Value) {
			child.value = "true";
		}
		else {
			child.value = "false";
		}
	}

	public void SetFloat (String DottedName, double Value) {
		XmlNode child = FindOrCreate(DottedName);
		child.value = Convert.ToString(Value, CultureInfo.InvariantCulture);
	}

	public void SetInt (String DottedName, int Value) {
		XmlNode child = FindOrCreate(DottedName);
		child.value = Convert.ToString(Value, CultureInfo.InvariantCulture);
	}

	public void SetString (String DottedName, String Value) {
		XmlNode child = FindOrCreate(DottedName);
		child.value = Value;
	}

	/// <summary>
	/// Rounds to milliseconds, splits whole seconds into days, hours, minutes and seconds, appends
	/// the fraction, then drops leading zero fields. Example 3725.5: "0:1:2:5" plus ".5" becomes
	/// "1:2:5.5"; 0 becomes "0".
	/// </summary>
	public static string DoubleToDuration (double value) {
		int
			days = 0, hours = 0, minutes = 0, seconds = 0;
		value = Math.Round(value, 3, MidpointRounding.AwayFromZero);
		int
			i = (int)value;
		double
			fraction = value - i;
		seconds = i % 60;
		i = i / 60;
		minutes = i % 60;
		i = i / 60;
		hours = i % 24;
		i = i / 24;
		days = i;
		String
			result = "";
		result += Convert.ToString(days) + ":";
		result += Convert.ToString(hours) + ":";
		result += Convert.ToString(minutes) + ":";
		result += Convert.ToString(seconds);
		if (fraction != 0) {
			String
				SecondsFractionStr = fraction.ToString("#.###", CultureInfo.InvariantCulture);
			while (SecondsFractionStr != "" && SecondsFractionStr[SecondsFractionStr.Length-1] == '0') {
				SecondsFractionStr = SecondsFractionStr.Substring(0, SecondsFractionStr.Length-1);
			}
			result += SecondsFractionStr;
		}
		// Stripping stops at the seconds field, since "0" alone does not start with "0:".
		while (result.StartsWith("0:")) {
			result = result.Substring(2);
		}
		return result;
	}

	public void SetDuration (string dottedName, double value) {
		XmlNode child = FindOrCreate(dottedName);
		child.value = XmlNode.DoubleToDuration(value);
	}

	/// <summary>
	/// Always appends a new child, even when one with this tag exists, then sets that child's own
	/// text through the empty path and tags it with a type attribute.
	/// </summary>
	public XmlNode SetBoolAndType (string tag, bool value) {
		XmlNode node = CreateNode(tag);
		node.SetBool("", value);
		node.SetAttributeString("", "type", "bool");
		return node;
	}

	public XmlNode SetFloatAndType (string tag, double value) {
		XmlNode node = CreateNode(tag);
		node.SetFloat("", value);
		node.SetAttributeString("", "type", "double");
		return node;
	}

	public XmlNode SetIntAndType (string tag, int value) {
		XmlNode node = CreateNode(tag);
		node.SetInt("", value);
		node.SetAttributeString("", "type", "uint");
		return node;
	}

	public XmlNode SetStringAndType (string tag, string value) {
		XmlNode node = CreateNode(tag);
		node.SetString("", value);
		node.SetAttributeString("", "type", "string");
		return node;
	}

	public XmlNode SetDurationAndType (string tag, double value) {
		XmlNode node = CreateNode(tag);
		node.SetDuration("", value);
		node.SetAttributeString("", "type", "duration");
		return node;
	}

#endregion

	/// <summary>
	/// Attribute names match case-insensitively; the first match in enumeration order wins.
	/// </summary>
	public String GetAttributeString (String DottedName, String Attribute, String DefaultValue) {
		XmlNode child = Find(DottedName);
		Attribute = Attribute.ToLowerInvariant();
		if (child == null) {
			return DefaultValue;
		}
		foreach(KeyValuePair<String,String> att in child.attributes) {
			if (att.Key.ToLowerInvariant() == Attribute) {
				return att.Value;
			}
		}
		return DefaultValue;
	}

	/// <summary>
	/// A value other than true, false, 1 or 0 does not end the search; if no other name matches,
	/// the default is returned.
	/// </summary>
	public bool GetAttributeBool (String DottedName, String Attribute, bool DefaultValue) {
		XmlNode child = Find(DottedName);
		Attribute = Attribute.ToLowerInvariant();
		if (child == null)
			return DefaultValue;
		foreach (var att in child.attributes) {
			if (att.Key.ToLowerInvariant() == Attribute) {
				if (att.Value.ToLowerInvariant() == "true" || att.Value == "1") {
					return true;
				}
				if (att.Value.ToLowerInvariant() == "false" || att.Value == "0") {
					return false;
				}
			}
		}
		return DefaultValue;
	}

	public int GetAttributeInt (String DottedName, String Attribute, int DefaultValue) {
		XmlNode child = Find(DottedName);
		Attribute = Attribute.ToLowerInvariant();
		if (child == null)
			return DefaultValue;
		foreach (var att in child.attributes) {
			if (att.Key.ToLowerInvariant() == Attribute) {
				int value;
				// Only a leading sign is allowed, so whitespace, thousands separators or decimals
				// give the default.
				if (!int.TryParse(att.Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value)) {
					value = DefaultValue;
				}
				return value;
			}
		}
		return DefaultValue;
	}

	public double GetAttributeFloat (String DottedName, String Attribute, double DefaultValue) {
		XmlNode child = Find(DottedName);
		Attribute = Attribute.ToLowerInvariant();
		if (child == null)
			return DefaultValue;
		foreach (var att in child.attributes) {
			if (att.Key.ToLowerInvariant() == Attribute) {
				double value;
				// Exponents are not allowed, so "1e3" gives the default.
				if (!double.TryParse(att.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value)) {
					value = DefaultValue;
				}
				return value;
			}
		}
		return DefaultValue;
	}

	/// <summary>
	/// Returning right after Remove stops the enumeration over the changed dictionary; only the
	/// first case-insensitive match goes.
	/// </summary>
	public void RemoveAttribute (string dottedName, string attribute) {
		XmlNode node = Find(dottedName);
		if (node == null) {
			return;
		}
		attribute = attribute.ToLowerInvariant();
		foreach (var att in node.attributes) {
			if (att.Key.ToLowerInvariant() == attribute) {
				node.attributes.Remove(att.Key);
				return;
			}
		}
	}

	public double GetAttributeDuration (String DottedName, String Attribute, double DefaultValue) {
		String
			content = GetAttributeString(DottedName, Attribute, null);
		if (content == null) {
			return DefaultValue;
		}
		return XmlNode.DurationToDouble(content);
	}

	/// <summary>
	/// FindOrCreate runs first so RemoveAttribute finds the node; removing a case-insensitive match
	/// means "Type" is replaced by "type" rather than kept beside it.
	/// </summary>
	public void SetAttributeString (String DottedName, String Attribute, String Value) {
		XmlNode child = FindOrCreate(DottedName);
		RemoveAttribute(DottedName, Attribute);
		child.attributes[Attribute] = Value;
	}

	public void SetAttributeBool (string dottedName, string attribute, bool value) {
		if (value) {
			SetAttributeString(dottedName, attribute, "true");
		}
		else {
			SetAttributeString(dottedName, attribute, "false");
		}
	}

	public void SetAttributeInt (string dottedName, string attribute, int value) {
		SetAttributeString(dottedName, attribute, Convert.ToString(value, CultureInfo.InvariantCulture));
	}

	public void SetAttributeFloat (string dottedName, string attribute, double value) {
		SetAttributeString(dottedName, attribute, Convert.ToString(value, CultureInfo.InvariantCulture));
	}

	public void SetAttributeDuration (string dottedName, string attribute, double value) {
		SetAttributeString(dottedName, attribute, DoubleToDuration(value));
	}

	// Remove self from parent
	public void Remove () {
		if (parent == null) {
			return;
		}
		parent.children.Remove(this);
	}

	/// <summary>
	/// Each child's parent is this node, so every Remove shrinks the list by one until it is empty.
	/// </summary>
	public void RemoveChildren () {
		while (children.Count > 0) {
			children[0].Remove();
		}
	}
}

}
