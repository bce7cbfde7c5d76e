/*
 * Loads the speciality list from the server into one of two static caches, the general list or the
 * medical-tourism list, chosen by isMedicalTourismSearch. The static constructor makes both lists
 * non-null before any load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
	public class ManagerListSpeciality
	{
		public static List<ModelListSpeciality> ListModelSpeciality { get; private set; }
		public static List<ModelListSpeciality> ListModelSpecialityMedicalTourism { get; private set; }

		static ManagerListSpeciality()
		{
			ListModelSpeciality = new List<ModelListSpeciality>();
			ListModelSpecialityMedicalTourism = new List<ModelListSpeciality>();
		}

		public static async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false)
		{
			(isMedicalTourismSearch ? ListModelSpecialityMedicalTourism : ListModelSpeciality).Clear();
			string url = ApiHelper.Url + "SpecialityListGet.jaxis";

			var pars = new Parameters();
			ApiHelper.AddBaseParameters(pars);

			if (isMedicalTourismSearch)
			{
				// Only the tourism request adds this filter; the general request sends just the
				// base parameters.
				pars.Add("ServiceGroupCode", "tourism");
			}

			string prms = pars.GetParameters();

			HttpStatusCode httpStatusCode;

			try
			{
				var talker = new NorreRia.HTTP.TalkerAsync();
				var transport = await talker.Post(url, prms, string.Empty);

				if (transport.Status == HttpStatusCode.Accepted)
				{
					var table = new Table<ModelListSpeciality>();
					table.UnPackData(transport.Message);

					if (table.Records.Any())
					{
						if (!isMedicalTourismSearch)
						{
							ListModelSpeciality = table.Records.ToListByType<ModelListSpeciality>();
						}
						else
						{
							ListModelSpecialityMedicalTourism = table.Records.ToListByType<ModelListSpeciality>();
						}
					}
				}

				httpStatusCode = transport.Status;
			}
			catch (Exception ex)
			{
				throw;
			}

			return httpStatusCode;
		}
	}
}
