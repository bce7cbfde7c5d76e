/*
 * Describes one client request row unpacked from a server table: request and room ids, finished
 * and success flags, client identity, clinic name, location and address, and a count.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
	public class ModelMyRequest : Record
	{
		public ModelMyRequest() : base(typeof(ModelMyRequest))
		{
		}

		public ModelMyRequest(Record columns) : base(typeof(ModelMyRequest), columns)
		{
		}

		[Field(0)]
		public long ClientRequestId { get; set; }

		[Field(1)]
		public long RoomId { get; set; }

		[Field(2)]
		public short IsFinished { get; set; }

		[Field(3)]
		public short IsSuccess { get; set; }

		[Field(4)]
		public int ClientId { get; set; }

		[Field(5)]
		public string ClientFirstName { get; set; }

		[Field(6)]
		public string ClientLastName { get; set; }

		[Field(7)]
		public string ClientMiddleName { get; set; }
		
		[Field(8)]
		public string ClientGuuid { get; set; }

		[Field(9)]
		public string ClinicName { get; set; }

		/// <summary>
		/// The clinic coordinates are decimal values, not double.
		/// </summary>
		[Field(10)]
		public decimal ClinicLongitude { get; set; }

		[Field(11)]
		public decimal ClinicLatitude { get; set; }

		[Field(12)]
		public string ClinicAddress { get; set; }

		/// <summary>
		/// Specialities and Services each arrive as a single string, not as a list.
		/// </summary>
		[Field(13)]
		public string Specialities { get; set; }

		[Field(14)]
		public string Services { get; set; }

		[Field(15)]
		public int LocationId { get; set; }

		[Field(16)]
		public long Count { get; set; }
	}
}
