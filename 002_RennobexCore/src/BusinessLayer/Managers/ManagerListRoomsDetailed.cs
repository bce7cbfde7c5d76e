/*
 * Loads the rooms list through ManagerListRooms, converts each room to a detailed model, and then
 * publishes this manager as the shared Instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Core.BusinessLayer.Managers {
  /// <summary>
  /// Мои чаты с подробностями (ModelRoomDetailed); Instance - последний загруженный список.
  /// </summary>
  public class ManagerListRoomsDetailed {
    public ManagerListRoomsDetailed() {
      ListModelRoomsDetailed = new List<ModelRoomDetailed>();
    }

    /// <summary>
    /// Starts as an empty manager, so Instance is never null before the first load.
    /// </summary>
    public static ManagerListRoomsDetailed Instance { get; private set; } = new ManagerListRoomsDetailed();

    public List<ModelRoomDetailed> ListModelRoomsDetailed { get; private set; }

    public async Task<HttpStatusCode> LoadRooms() {
      var rooms = new ManagerListRooms();
      // If the load throws, neither the list nor Instance changes.
      var result = await rooms.LoadRooms();
      // The list is replaced whatever status code the load returned.
      ListModelRoomsDetailed = rooms.ListModelRooms.Select(ModelRoomDetailed.FromModelRoom).ToList();
      // Set only after the list is filled, so readers of Instance see a complete list.
      Instance = this;
      return result;
    }
  }
}
