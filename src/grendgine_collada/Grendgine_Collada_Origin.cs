namespace grendgine_collada{

	/// <summary>
	/// Mapped by the shape classes; keeps the element's text, a list of floats, as it stands.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Origin{
		
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value_As_String;
	}
}
