/*
 * Holds one titled text entry, optionally with a clinic or with an expert's picture and name, for
 * the expert detail lists.
 */
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ItemDetail
    {
        public string Title { get; protected set; }
        public string Information { get; protected set; }
        public ModelClinics ModelClinic { get; protected set; }

        public ItemDetail(string title)
        {
            Title = title;
        }
        public ItemDetail(string title, string info, ModelClinics clinicId = null)
        {
            Title = title;
            Information = info;
            ModelClinic = clinicId;
        }
        /// <summary>
        /// Title receives the expert's image URL and Information receives the full name.
        /// </summary>
        public ItemDetail(ModelExpert expert)
        {
            Title = expert.ExpertImageUrl;
            Information = expert.NameFull;
        }
    }
}
