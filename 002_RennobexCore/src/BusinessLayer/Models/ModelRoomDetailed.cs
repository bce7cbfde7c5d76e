using System;
using System.Linq;
using Rennobex.Core.DataAccessLayer;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models {
  /// <summary>
  /// Display form of a room. The added properties carry no FieldAttribute and are filled by
  /// FromModelRoom.
  /// </summary>
  public class ModelRoomDetailed : ModelRoom {
    public ModelRoomDetailed()
      : base(typeof(ModelRoomDetailed), null) {}

    public ModelRoomDetailed(Record columns) : base(typeof(ModelRoomDetailed), columns) {}

    /// <summary> Имя участника чата </summary>
    public string ChatMemberName { get; set; }

    /// <summary> Последнее сообщение </summary>
    public string LastChatMessage { get; set; }

    /// <summary> Время сообщения </summary>
    public DateTime ChatTime { get; set; }

    /// <summary> Адрес картинки участника чата </summary>
    public string ChatMemeberImageUrl { get; set; }

    /// <summary> Признак нового чата </summary>
    public bool IsNewChat { get; set; }

    /// <summary> ID эксперта </summary>
    public int ExpertId { get; set; }

    public string ShowLastChatMessageDateTime {
      get {
        // ChatTime is converted to local time, then printed with the current culture's short date
        // and short time patterns.
        var dt = ChatTime.ToLocalTime();
        return dt.ToString("d") + " " + dt.ToString("t");
      }
    }

    /// <summary> Создать на основе ModelRoom </summary>
    /// <param name="sourceModel"> Исходный объект </param>
    /// <returns> Объект </returns>
    public static ModelRoomDetailed FromModelRoom(ModelRoom sourceModel) {
      // IsNewChat is true only when MessageCount is 0. VisitTimeEnd, LastMessageId and the
      // attachment flag are not copied.
      var retVal = new ModelRoomDetailed {
        RoomId = sourceModel.RoomId, OptionTypeName = sourceModel.OptionTypeName,
        OptionTypeCode = sourceModel.OptionTypeCode, ScheduleId = sourceModel.ScheduleId,
        VisitTime = sourceModel.VisitTime, IsNewChat = sourceModel.MessageCount == 0,
        LastChatMessage = sourceModel.LastMessageText, ChatTime = sourceModel.LastMessageTime
      };
      var members = ApiHelper.ToListByType<ModelRoomMembers>(sourceModel.Members?.Records);
      // Prefers the first member with a nonzero ExpertId, else the first member. With no members,
      // the member fields stay unset.
      var member = members.FirstOrDefault(x => x.ExpertId != 0) ?? members.FirstOrDefault();
      if (member != null) {
        retVal.ExpertId = member.ExpertId; retVal.ChatMemberName = member.NameFull; retVal.ChatMemeberImageUrl = member.ImageUrl;
        // A room with no messages shows the member's Info text in place of a last message.
        if (retVal.IsNewChat) retVal.LastChatMessage = member.Info;
      }
      return retVal;
    }
  }
}
