/*
 * Carousel view configuration extending CarouselListViewConf with swipe defaults: span 4, page
 * index shown, linking disabled and a "ratio" image crop.
 */
#region Using Directives
using System;
using EVVEVAN.Web.UI.ViewConfig;
#endregion

namespace EVVEVAN.AcCommonUI.ViewConfig {
    public class SwipeCarouselListViewConf : CarouselListViewConf {
        public int DisplayItemSpan = 4;
        public string NavigationBar = "";
        public bool ShowPageindex = true;
        public string Action = "";
        public int Total = 0;
        public string ImageCrop = "ratio";
        public bool DisableLinking = true;
    }
}
