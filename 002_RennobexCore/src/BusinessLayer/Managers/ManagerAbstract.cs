/*
 * Base for managers that first load data from the service and then expose the loaded items as
 * filterable business entities.
 */
using System.Net;
using System.Collections.Generic;
using Rennobex.Core.BusinessLayer.Contracts;
using System.Threading.Tasks;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public abstract class ManagerAbstract 
    {
         public abstract List<IBusinessEntityFiltered> GetBusinessEntities();
         public abstract Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false);
    }
}
