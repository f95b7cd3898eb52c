/*
 * Abstraction over ChaosService's folder lookup, returning its nested ChaosObject type.
 */
using System.Collections.Generic;

namespace EVVEVAN.AcCommonUI.Services
{
    public interface IChaosService
    {
        IEnumerable<ChaosService.ChaosObject> Get(int folderId);
    }
}
