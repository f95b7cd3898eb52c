/*
 * Holds three City periods, each starting as a new instance rather than null.
 */
namespace EVVEVAN.AcCommonUI.Models
{
	public class CityWeatherViewModel
	{
		public City Periode1 = new City();
		public City Periode2 = new City();
 		public City Periode3 = new City();
	}
}
