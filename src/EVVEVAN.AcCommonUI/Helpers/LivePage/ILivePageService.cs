/*
 * Contract giving a live-page API URL and a LivePageConfiguration for each posting Guid.
 */
using EVVEVAN.AcCommonUI.Models.LivePage;
using System;

namespace EVVEVAN.AcCommonUI.Helpers.LivePage
{
    public interface ILivePageService
    {
        string LivePageApiUrl { get; }
        LivePageConfiguration GetLivePageConfiguration(Guid postingGuid);
    }
}
