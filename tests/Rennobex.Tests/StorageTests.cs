/*
 * Runs ManagerStorage's document calls in order after signing in: an empty root, a folder, an
 * upload into it, rename, lookup by path, sharing, download and delete. Each step relies on the
 * state the earlier ones leave.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Managers.Storage;
using Xunit;

namespace Rennobex.Tests
{
    public class StorageTests : ServerTest
    {
        [Fact]
        public async Task DocumentsListFolderUploadRenameShareDelete()
        {
            await SignIn();
            // An empty folder lists as null, not an empty list. A second name differing only in
            // case is refused with Conflict.
            Assert.Null(await ManagerStorage.LS());
            Assert.Equal(HttpStatusCode.Accepted, await ManagerStorage.MKDir("Анализы"));
            Assert.Equal(HttpStatusCode.Conflict, await ManagerStorage.MKDir("анализы"));
            Assert.Contains("already has", ManagerStorage.MessageException.Message);
            var folder = (await ManagerStorage.LS()).Single();
            Assert.Equal((1, "Анализы"), (folder.IsDirectory, folder.Name));

            var bytes = new byte[] { 4, 5, 6 };
            Assert.Equal(HttpStatusCode.Accepted, await ManagerStorage.ADD(bytes, "blood.pdf", folder.Guid));
            // blood.pdf already exists in the folder, so the suggestion gets (1).
            Assert.Equal("blood (1).pdf", await ManagerStorage.SuggestName("blood.pdf", folder.Guid));
            var file = (await ManagerStorage.LS(folder.Guid)).Single();
            Assert.NotNull(file.ShareGuid);
            Assert.Equal(HttpStatusCode.Accepted, await ManagerStorage.RENAME(file.Guid, "blood-2025.pdf"));
            Assert.Equal(file.Guid, (await ManagerStorage.InfoByPath("/Анализы/blood-2025.pdf")).Guid);
            Assert.Equal(0, (await ManagerStorage.LS()).Single().IsEmpty);

            var share = await ManagerStorage.ShareADD(file.Guid);
            Assert.Equal(bytes, await Http.GetByteArrayAsync(ManagerStorage.ShareGetUrl(share)));
            Assert.Equal(bytes, await ManagerStorage.Get(file.Guid));
            Assert.Equal("blood-2025.pdf", (await ManagerStorage.ShareInfo(share)).Name);

            // Deleting the folder also removes its file, so the root lists null again, a second
            // delete gives NotFound and the share yields null.
            Assert.Equal(HttpStatusCode.Accepted, await ManagerStorage.DEL(folder.Guid));
            Assert.Null(await ManagerStorage.LS());
            Assert.Equal(HttpStatusCode.NotFound, await ManagerStorage.DEL(folder.Guid));
            Assert.Null(await ManagerStorage.ShareGet(share));
        }
    }
}
