/*
 * Collects for one page the latest articles for ten regions, four languages and image series, plus
 * a weather model for each region. Each region has a Latest field and a Weather field with the
 * same suffix, so adding a region means adding both. Every field is created up front, so a view
 * can read any of them even when no data was loaded for it.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models
{
	public  class  RegionSectionViewModel
	{
		/// <summary>
		/// The field names keep the Danish letters æ, ø and å, so code and views that use them must
		/// spell them the same way.
		/// </summary>
		public ArticleList LatestBornholm = new ArticleList();
		public ArticleList LatestEsbjerg= new ArticleList();
		public ArticleList LatestFyn= new ArticleList();
		public ArticleList LatestKøbenhavn= new ArticleList();
		public ArticleList LatestMidtVest= new ArticleList();
		public ArticleList LatestNordjylland = new ArticleList();
		public ArticleList LatestSjælland= new ArticleList();
		public ArticleList LatestSyd = new ArticleList();
		public ArticleList LatestTrekanten= new ArticleList();
		public ArticleList LatestØstjylland= new ArticleList();
        // Language Local latest
        public ArticleList LanguageLatestEnglish= new ArticleList();
        public ArticleList LanguageLatestArabic= new ArticleList();
        public ArticleList LanguageLatestSoomaali= new ArticleList();
        public ArticleList LanguageLatestTurkish= new ArticleList();

	    public ArticleList LatestImageSeries = new ArticleList();

        /// <summary>
        /// Defaults to true, so the region list shows unless a caller turns it off.
        /// </summary>
        public bool ShowRegionList = true;
	    // Weather info for each location
		public CityWeatherViewModel WeatherBornholm = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherEsbjerg = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherFyn = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherKøbenhavn = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherMidtVest = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherNordjylland = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherSjælland = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherSyd = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherTrekanten = new CityWeatherViewModel();
        public CityWeatherViewModel WeatherØstjylland = new CityWeatherViewModel();
	}
}
