/*
 * Sends schedule changes for an expert job to the server: adding an interval, deleting an interval
 * by date range, or deleting one schedule by id. Each public method clears MessageException, adds
 * the base parameters and its own, posts them, and returns the HTTP status. Only
 * HttpStatusCode.Accepted counts as success. Any other status makes UnPackMessageException read
 * the response body into MessageException, so callers check the status and then read that
 * property.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
	public class ManagerListSchedule : ManagerException
	{
		public ManagerListSchedule(Action<string> messAct = null) : base(messAct)
		{
		}

		/// <summary>
		/// Error details from the latest call on this instance. Every call resets it first, so a
		/// success leaves it null and an earlier failure is not reported again.
		/// </summary>
		public ModelMessageExceptionObj MessageException { get; private set; }

		/// <summary>
		/// The dates and the times all go through the same slash-filled timestamp encoding, while
		/// services and days are passed on as given.
		/// </summary>
		public async Task<HttpStatusCode> ScheduleIntervalAdd(DateTime dateFrom, DateTime dateTo, DateTime timeFrom, DateTime timeTo, int duration, string services, string days, long expertJobId)
		{
			MessageException = null;

			string url = ApiHelper.Url + "ScheduleIntervalAdd.jaxis";

			var pars = new Parameters();
			ApiHelper.AddBaseParameters(pars);
			pars.Add("DateFrom", DateEncoder.EncodeTimeStamp(dateFrom, DateEncoder.Filling.WithSlashes));
			pars.Add("DateTo", DateEncoder.EncodeTimeStamp(dateTo, DateEncoder.Filling.WithSlashes));
			pars.Add("TimeFrom", DateEncoder.EncodeTimeStamp(timeFrom, DateEncoder.Filling.WithSlashes));
			pars.Add("TimeTo", DateEncoder.EncodeTimeStamp(timeTo, DateEncoder.Filling.WithSlashes));
			pars.Add("Duration", duration);
			pars.Add("Services", services);
			pars.Add("Days", days);
			pars.Add("ExpertJobId", expertJobId);

			string prms = pars.GetParameters();

			HttpStatusCode httpStatusCode;

			try
			{
				var talker = new TalkerAsync();
				var transport = await talker.Post(url, prms, String.Empty);

				// A non-Accepted status is not thrown; it is returned, and the server's error
				// record is placed in MessageException.
				if (transport.Status != HttpStatusCode.Accepted)
				{
					UnPackMessageException(transport);
				}

				httpStatusCode = transport.Status;
			}
			catch (Exception ex)
			{
				// A transport or unpacking failure reaches the caller unchanged, and
				// MessageException stays null because it was reset before the post.
				throw;
			}

			return httpStatusCode;
		}
		
		/// <summary>
		/// Removes the job's intervals between the two dates, with the same status and error
		/// handling as ScheduleIntervalAdd.
		/// </summary>
		public async Task<HttpStatusCode> ScheduleIntervalDelete(DateTime dateFrom, DateTime dateTo, int expertJobId)
		{
			MessageException = null;

			string url = ApiHelper.Url + "ScheduleIntervalDelete.jaxis";

			var pars = new Parameters();
			ApiHelper.AddBaseParameters(pars);
			pars.Add("DateFrom", DateEncoder.EncodeTimeStamp(dateFrom, DateEncoder.Filling.WithSlashes));
			pars.Add("DateTo", DateEncoder.EncodeTimeStamp(dateTo, DateEncoder.Filling.WithSlashes));
			pars.Add("ExpertJobId", expertJobId);

			string prms = pars.GetParameters();

			HttpStatusCode httpStatusCode;

			try
			{
				var talker = new TalkerAsync();
				var transport = await talker.Post(url, prms, String.Empty);

				if (transport.Status != HttpStatusCode.Accepted)
				{
					UnPackMessageException(transport);
				}

				httpStatusCode = transport.Status;
			}
			catch (Exception ex)
			{
				throw;
			}

			return httpStatusCode;
		}

		public async Task<HttpStatusCode> ScheduleDelete(long scheduleId)
		{
			MessageException = null;

			string url = ApiHelper.Url + "ScheduleDelete.jaxis";

			var pars = new Parameters();
			ApiHelper.AddBaseParameters(pars);
			pars.Add("ScheduleId", scheduleId);
			
			string prms = pars.GetParameters();

			HttpStatusCode httpStatusCode;

			try
			{
				var talker = new TalkerAsync();
				var transport = await talker.Post(url, prms, String.Empty);

				if (transport.Status != HttpStatusCode.Accepted)
				{
					UnPackMessageException(transport);
				}

				httpStatusCode = transport.Status;
            }
			catch (Exception ex)
			{
				throw;
			}

			return httpStatusCode;
		}

		private void UnPackMessageException(TalkerAsyncResult transport)
		{
			var table = new Table<ModelMessageExceptionObj>();
			table.UnPackData(transport.Message);

			// FirstOrDefault gives null for an empty table, and the as cast gives null for a
			// record of another type, so MessageException can stay null even when the status is
			// not Accepted.
			MessageException = table.Records.FirstOrDefault() as ModelMessageExceptionObj;
		}
	}
}
