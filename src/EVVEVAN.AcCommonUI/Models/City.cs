namespace EVVEVAN.AcCommonUI.Models
{
	/// <summary>
	/// Plain weather holder with no defaults: the ints start at 0 and the strings at null until a
	/// caller sets them.
	/// </summary>
	public  class  City
	{
		/// <summary>
		/// Name of the city
		/// </summary>
		public string Name{get;set;}
		
		/// <summary>
		/// Temperature
		/// </summary>
		public int Temperature{get;set;}
				
		/// <summary>
		/// Weather Icon link
		/// </summary>
		public string WeatherIconLink{get;set;}
		
		/// <summary>
		/// Wind Speed
		/// </summary>
		public int WindSpeed{get;set;}
		
		/// <summary>
		/// The Wind's direction
		/// </summary>
		public string WindDirection{get;set;}
		
		/// <summary>
		/// The probability of downpour
		/// </summary>
		public int DownPour{get;set;}
		
		/// <summary>
		/// The GeoId of the city or region
		/// </summary>
		public int GeoId{get;set;}
		
		/// <summary>
		/// The zoomlevel for the forecast for the period
		/// </summary>
		public int ZoomLevel{ get; set; }
		
		/// <summary>
		/// The current period. Values are dag (day), aften (evening) and nat (night)
		/// </summary>
		public string PeriodName{get;set;}
		
		/// <summary>
		/// A text description of the weather in Danish from Yr
		/// </summary>
		public string ProsaText{get;set;}		
	}
}
