namespace grendgine_collada{

	/// <summary>
	/// Keeps the element's text, a list of floats, as it stands.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Float_Array_String{
		
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value_As_String;
	}
}
