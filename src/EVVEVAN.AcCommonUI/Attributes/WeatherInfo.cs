/*
 * Attribute that attaches an id, a name and a latitude/longitude pair to one property or field.
 * The constructor sets each value, and the property setters are private, so the values cannot be
 * changed from outside.
 */
using System;

namespace EVVEVAN.AcCommonUI.Attributes
{
	[AttributeUsage(AttributeTargets.Property|AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
 	public class WeatherInfo : Attribute
	{
		public int Id { get; private set; }
		public string Name { get; private set; }
		public double Latitude { get; private set; }
		public double Longitude { get; private set; }

		public WeatherInfo(int id, string name, double latitude, double longitude)
		{
			Id = id;
			Name = name;
			Latitude = latitude;
			Longitude = longitude;
		}
	}
}
