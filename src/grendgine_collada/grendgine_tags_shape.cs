/*
 * Maps COLLADA curve and analytic shape elements to classes that XmlSerializer fills or writes,
 * each field's attribute naming the XML element or attribute it binds to. Array fields collect
 * every repeated element of that name in document order. An absent single element leaves a
 * class-typed field null and a float, int or bool at 0 or false. Every class keeps its extra
 * elements for data outside these fields.
 */
namespace grendgine_collada{

	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Curves{
		
		/// <summary>
		/// Each curve child becomes one entry, in the order they appear.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("curve")]
		public Grendgine_Collada_Curve[] Curve;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Surface_Curves{
		
		[System.Xml.Serialization.XmlElementAttribute("curve")]
		public Grendgine_Collada_Curve[] Curve;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Line{
		
		[System.Xml.Serialization.XmlElementAttribute("origin")]
		public Grendgine_Collada_Origin Origin;
		
		[System.Xml.Serialization.XmlElementAttribute("direction")]
		public Grendgine_Collada_Float_Array_String Direction;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Circle{
		
		/// <summary>
		/// Circle radius is one float parsed from element text, while Ellipse and Hyperbola hold
		/// radius as a Grendgine_Collada_Float_Array_String instead.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("radius")]
		public float Radius;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Ellipse{
		
		[System.Xml.Serialization.XmlElementAttribute("radius")]
		public Grendgine_Collada_Float_Array_String Radius;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}
	
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Parabola{
		
		[System.Xml.Serialization.XmlElementAttribute("focal")]
		public float Focal;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}

	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Hyperbola{
		
		[System.Xml.Serialization.XmlElementAttribute("radius")]
		public Grendgine_Collada_Float_Array_String Radius;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}

	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class Grendgine_Collada_Nurbs{
		
		/// <summary>
		/// degree and closed are attributes on the nurbs element itself, not child elements; closed
		/// follows xs:boolean, so true, false, 1 and 0 parse.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("degree")]
		public int Degree;
		
		[System.Xml.Serialization.XmlAttributeAttribute("closed")]
		public bool Closed;
		
		[System.Xml.Serialization.XmlElementAttribute("source")]
		public Grendgine_Collada_Source[] Source;
		
		/// <summary>
		/// One control_vertices element, unlike the repeatable source elements before it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("control_vertices")]
		public Grendgine_Collada_Control_Vertices Control_Vertices;
		
		[System.Xml.Serialization.XmlElementAttribute("extra")]
		public Grendgine_Collada_Extra[] Extra;
	}
}
