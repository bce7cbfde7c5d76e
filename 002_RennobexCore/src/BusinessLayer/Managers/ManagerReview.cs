/*
 * Base for managers that load, add and delete reviews, with results left in CurrentResult and
 * CurrentResultReviewExt by subclasses. Initialize chooses the subclass by model type: a
 * ModelExpert gets a doctor review manager, and any other entity gets a clinic review manager,
 * both keyed by model.Id.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public abstract class ManagerReview
    {
        public abstract Task<HttpStatusCode> LoadData();

        public abstract Task<HttpStatusCode> AddReview(int rating, string text);
        public abstract Task<HttpStatusCode> DeleteReview(long responseId);
        
        public List<IReviewItem> CurrentResult { get; protected set; }
        public List<IReviewItemExt> CurrentResultReviewExt { get; protected set; }
        public static ManagerReview Initialize(IBusinessEntity model)
        {
            if (model is ModelExpert)
            {
                return new ManagerDoctorReview(model.Id);
            }
            return new ManagerClinicReview(model.Id);
        }
    }
}
