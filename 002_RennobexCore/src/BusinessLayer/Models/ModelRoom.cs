/*
 * Describes one chat room as a Record filled from an API reply. Each property carries a
 * FieldAttribute with its index, 0 through 12 in declaration order, and Members holds a nested
 * table of room members that ModelRoomDetailed reads when picking the member to show.
 */
using System;
using Rennobex.Core.DataAccessLayer;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models {
  public class ModelRoom : Record {
    public ModelRoom()
      : base(typeof(ModelRoom)) {
    }
    /// <summary>
    /// The type passed to base lets subclasses such as ModelRoomDetailed reuse these fields under
    /// their own type through the third constructor.
    /// </summary>
    public ModelRoom(Record columns) : base(typeof(ModelRoom), columns) {
    }
    public ModelRoom(Type type, Record columns) : base(type, columns) {
    }

    /// <summary> Идентификатор комнаты </summary>
    [FieldAttribute(0, HumanFormatType.Bare)]
    public long RoomId { get; set; }
    /// <summary> Тип комнаты </summary>
    [FieldAttribute(1, HumanFormatType.Bare)]
    public string OptionTypeName { get; set; }
    /// <summary> Код типа </summary>
    [FieldAttribute(2, HumanFormatType.Bare)]
    public string OptionTypeCode { get; set; }
    /// <summary> Идентификатор события, то есть заявки, по которой создали чат (если null - пользователь, отправивший сообщение, создавал комнату сам, без внешнего события) </summary>
    [FieldAttribute(3, HumanFormatType.Bare)]
    public long ScheduleId { get; set; }
    [FieldAttribute(4, HumanFormatType.Bare)]
    public DateTime VisitTime { get; set; }
    [FieldAttribute(5, HumanFormatType.Bare)]
    public DateTime VisitTimeEnd { get; set; }
    /// <summary>
    /// A count of 0 marks the room as a new chat in ModelRoomDetailed, which then shows the chosen
    /// member's Info instead of the last message.
    /// </summary>
    [FieldAttribute(6, HumanFormatType.Bare)]
    public int MessageCount { get; set; }
    [FieldAttribute(7, HumanFormatType.Bare)]
    public long LastMessageId { get; set; }
    [FieldAttribute(8, HumanFormatType.Bare)]
    public string LastMessageText { get; set; }
    [FieldAttribute(9, HumanFormatType.Bare)]
    public DateTime LastMessageTime { get; set; }
    [FieldAttribute(10, HumanFormatType.Bare)]
    public string LastMessageSenderGuuid { get; set; }
    [FieldAttribute(11, HumanFormatType.Bare)]
    public int LastMessageAttachmentsExists { get; set; }
    [FieldAttribute(12, HumanFormatType.Bare)]
    public Table<ModelRoomMembers> Members { get; set; }
  }
}
