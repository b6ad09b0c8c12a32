namespace grendgine_collada{

	/// <summary>
	/// Mapped by the shape classes; only what XmlSerializer needs to map the element.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Control_Vertices{
	}
}
