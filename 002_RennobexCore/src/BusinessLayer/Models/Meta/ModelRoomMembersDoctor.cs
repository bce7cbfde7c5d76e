/*
 * Member record for a room's nested Members table, holding name parts, image, info and an expert
 * id, plus two display names built from the name parts.
 */
using NorreRia.Transport;
using NorreRia.Conversion;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
    public class ModelRoomMembersDoctor : Record
	{
	
		#region Methods

		public ModelRoomMembersDoctor() :
			base(typeof (ModelRoomMembersDoctor), null)
		{
		}

        public ModelRoomMembersDoctor(Record columns)
			: base(typeof (ModelRoomMembersDoctor), columns)
		{
		}

	
		#endregion

		#region Fields


		[Field(0, HumanFormatType.None)]
		public string Guuid { get; set; }

		[Field(1, HumanFormatType.None)]
		public string FirstName { get; set; }

		[Field(2, HumanFormatType.None)]
		public string LastName { get; set; }

		[Field(3, HumanFormatType.None)]
		public string MiddleName { get; set; }

		[Field(4, HumanFormatType.None)]
		public string ImageUrl { get; set; }  

		[Field(5, HumanFormatType.None)]
		public string Info { get; set; }

		[Field(6, HumanFormatType.None)]
		public int ExpertId { get; set; } 
		#endregion

		#region Methods

		public string NameFull
		{
			// Joins the parts with single spaces, and a null part concatenates as empty, so
			// LastName L, FirstName F and a null MiddleName give "L F " with a trailing space.
			get { return LastName + " " + FirstName + " " + MiddleName; }
		}

		public string NameSer
		{
			get { return LastName + " " + FirstName; }
		}

		#endregion
	}
}
