/*
 * Describes one room row as unpacked from the room list response: the room's option type, its
 * schedule slot, a summary of its last message, and a nested table of members.
 */
using System;
using NorreRia.Transport;
using NorreRia.Conversion;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
	public class ModelRoomDoctor : Record
	{
	
		#region Methods

		/// <summary>
		/// The parameterless form passes null columns to Record, while the other forwards a
		/// supplied Record.
		/// </summary>
		public ModelRoomDoctor() :
			base(typeof (ModelRoomDoctor), null)
		{
		}

		public ModelRoomDoctor(Record columns)
			: base(typeof (ModelRoomDoctor), columns)
		{
		}

	
		#endregion

		#region Fields


		/// <summary>
		/// Field indices run 0 to 12 in declaration order. Members at 12 is itself a Table of
		/// ModelRoomMembersDoctor rather than a scalar value.
		/// </summary>
		[Field(0, HumanFormatType.None)]
		public long RoomId { get; set; }

		[Field(1, HumanFormatType.None)]
		public string OptionTypeName { get; set; }

		[Field(2, HumanFormatType.None)]
		public string OptionTypeCode { get; set; }

		[Field(3, HumanFormatType.None)]
		public long ScheduleId { get; set; }

		[Field(4, HumanFormatType.None)]
		public DateTime VisitTime { get; set; }

		[Field(5, HumanFormatType.None)]
		public DateTime VisitTimeEnd { get; set; }

		[Field(6, HumanFormatType.None)]
		public int MessageCount { get; set; }

		[Field(7, HumanFormatType.None)]
		public long LastMessageId { get; set; }

		[Field(8, HumanFormatType.None)]
		public string LastMessageText { get; set; }

		[Field(9, HumanFormatType.None)]
		public DateTime LastMessageTime { get; set; }

		[Field(10, HumanFormatType.None)]
		public string LastMessageSenderGuuid { get; set; }

		[Field(11, HumanFormatType.None)]
		public int LastMessageAttachmentsExists { get; set; }

        [Field(12, HumanFormatType.None)]
        public Table<ModelRoomMembersDoctor> Members { get; set; }

		#endregion		
	}
}
