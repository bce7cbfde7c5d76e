/*
 * Describes one schedule row unpacked from a server table: the booked time span, the client,
 * payment and state flags, and room, schedule and job ids. Field numbers run from 0 to 18 without
 * gaps.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
	public class ModelListSchedule : Record
	{
		public ModelListSchedule() : base(typeof(ModelListSchedule))
		{
		}

		public ModelListSchedule(Record columns) : base(typeof(ModelListSchedule), columns)
		{
		}

		[Field(0)]
		public DateTime BeginTime { get; set; }

		[Field(1)]
		public DateTime EndTime { get; set; }

		[Field(2)]
		public int ClientId { get; set; }

		[Field(3)]
		public string ClientFirstName { get; set; }

		[Field(4)]
		public string ClientLastName { get; set; }

		[Field(5)]
		public string ClientMiddleName { get; set; }

		[Field(6)]
		public decimal Amount { get; set; }

		[Field(7)]
		public string StrData { get; set; }

		[Field(8)]
		public long PotentialId { get; set; }

		[Field(9)]
		public int IsPayOrdered { get; set; }

		[Field(10)]
		public int IsPayed { get; set; }

		[Field(11)]
		public short StateId { get; set; }

		[Field(12)]
		public string StateCode { get; set; }

		[Field(13)]
		public string StateName { get; set; }
		
		[Field(14)]
		public long RoomId { get; set; }
		
		[Field(15)]
		public int IsPassed { get; set; }
		
		[Field(16)]
		public long ScheduleId { get; set; }

		[Field(17)]
		public int ExpertJobId { get; set; }

		[Field(18)]
		public int IsOwnedClient { get; set; }

		public string NameSurname
		{
			// The last name comes first: ClientLastName "Lee" and ClientFirstName "Sam" give "Lee
			// Sam".
			get { return ClientLastName + " " + ClientFirstName; }
		}

		public string NameFull
		{
			// A null ClientMiddleName joins as an empty string, which leaves a trailing space, for
			// example "Lee Sam ".
			get { return ClientLastName + " " + ClientFirstName + " " + ClientMiddleName; }
		}

		/// <summary>
		/// Unlike the other data properties, this one has no Field attribute and is typed object.
		/// </summary>
		public object ClinicId { get; set; }
	}
}
