// Stands in for the Rennobex API server: the document storage (folders, file bytes, shares).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Rennobex.Core;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Storage;
using static RennobexServer.Server;

namespace RennobexServer
{
    /// <summary>
    /// Serves the storage calls from an in-memory list of FileItem rows in r.S.Files, where owner
    /// lookups match r.Me.Id and a parent of "" is the root. New files and folders pass through
    /// Put, which resolves the parent with Folder, then has Check refuse names with slashes or
    /// names already in that folder under a case-insensitive match, before the row is added. Mine
    /// finds only the caller's rows with a non-null parent, while Shared looks up a share guid
    /// across every owner. Delete removes a folder's children depth-first before the folder itself.
    /// </summary>
    static class Storage
    {
        public static void Map()
        {
            On("storage/Ls.jaxis", r => Ok(Rows<ModelStorageFile, FileItem>(Children(r, Folder(r, r["Parent"])).OrderBy(f => !f.IsDir).ThenBy(f => f.Name), (m, f) => FillFile(m, f, r))));
            On("storage/MkDir.jaxis", r => Ok(One<ModelStorageAdd>(m => FillAdded(m, Put(r, new FileItem { IsDir = true }, r.Need("Name"), r["Parent"]), r))));
            On("storage/Add.jaxis", r =>
            {
                var file = r.File("File");
                return Ok(One<ModelStorageAdd>(m => FillAdded(m, Put(r, new FileItem { Bytes = Req.Bytes(file), Share = NewShare(r) }, r["Name"] ?? file.FileName, r["Parent"]), r)));
            });
            On("api/AddFile.jaxis", r =>
            {
                var file = r.File("File");
                var f = Put(r, new FileItem { Bytes = Req.Bytes(file), Share = NewShare(r) }, Free(r, r["FileName"] ?? file.FileName, null), null);
                return Ok(One<ModelStorageAddRennobex>(m => { m.Guid = f.Guid; m.ShareGuid = f.Share; m.Name = f.Name; }));
            });
            On("storage/Rename.jaxis", r =>
            {
                var f = Mine(r, r.Need("Guid"));
                Check(r, r.Need("Name"), f.Parent);
                f.Name = r["Name"];
                return Ok();
            });
            On("storage/Del.jaxis", r => { Delete(r, Mine(r, r.Need("Guid"))); return Ok(); });
            // ManagerStorage reads this one-string row with its private ShareAddResponseHolder; GuidItem has the same layout.
            On("storage/ShareAdd.jaxis", r =>
            {
                var f = Mine(r, r.Need("Guid"));
                if (f.IsDir)
                    throw new ApiError(400, "A folder is not shared");
                f.Share = f.Share ?? Guid.NewGuid().ToString();
                return Ok(One<GuidItem>(g => g.Guuid = f.Share));
            });
            On("storage/ShareGet.jaxis", r => Content(r, Shared(r, r.Need("ShareGuid"))), false);
            On("storage/Get.jaxis", r => Content(r, r.S.Files.FirstOrDefault(f => f.Owner == r.Me.Id && f.Guid == r["Guid"]) ?? Shared(r, r.Need("Guid"))));
            On("storage/Info.jaxis", r => Ok(One<ModelStorageFile>(m => FillFile(m, r["Guid"] != null ? Mine(r, r["Guid"]) : ByPath(r, r.Need("Path")), r))));
            On("storage/ShareInfo.jaxis", r => Ok(One<ModelStorageFile>(m => FillFile(m, Shared(r, r.Need("Guid")), r))));
            On("storage/SuggestName.jaxis", r => Ok(One<ModelSuggestName>(m => m.Name = Free(r, r["Name"] ?? "New", Folder(r, r["Parent"])))));
        }

        static IEnumerable<FileItem> Children(Req r, string parent) { return r.S.Files.Where(f => f.Owner == r.Me.Id && f.Parent == parent); }

        static FileItem Mine(Req r, string guid)
        {
            return r.S.Files.FirstOrDefault(f => f.Owner == r.Me.Id && f.Guid == guid && f.Parent != null) ?? throw new ApiError(404, "No file or folder " + guid);
        }

        /// <summary>A share for an upload that asks for one (ShareByLink=1), else none.</summary>
        static string NewShare(Req r) { return r["ShareByLink"] == "1" ? Guid.NewGuid().ToString() : null; }

        static FileItem Shared(Req r, string share)
        {
            return r.S.Files.FirstOrDefault(f => f.Share != null && f.Share == share) ?? throw new ApiError(404, "No shared file " + share);
        }

        /// <summary>The folder guid a call names, "" for the root.</summary>
        static string Folder(Req r, string parent)
        {
            if (parent == null)
                return "";
            if (!Mine(r, parent).IsDir)
                throw new ApiError(400, "Not a folder: " + parent);
            return parent;
        }

        static void Check(Req r, string name, string parent)
        {
            if (name.IndexOfAny(new[] { '/', '\\' }) >= 0)
                throw new ApiError(400, "A name has no slashes");
            if (Children(r, parent).Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new ApiError(409, "The folder already has " + name);
        }

        static FileItem Put(Req r, FileItem f, string name, string parent)
        {
            f.Parent = Folder(r, parent);
            Check(r, name, f.Parent);
            f.Name = name;
            f.Owner = r.Me.Id;
            r.S.Files.Add(f);
            return f;
        }

        /// <summary>A name not yet used in the folder: "a.txt", "a (1).txt", "a (2).txt" ...</summary>
        static string Free(Req r, string name, string parent)
        {
            var taken = new HashSet<string>(Children(r, parent ?? "").Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
            var candidate = name;
            for (var i = 1; taken.Contains(candidate); i++)
                candidate = Path.GetFileNameWithoutExtension(name) + " (" + i + ")" + Path.GetExtension(name);
            return candidate;
        }

        static void Delete(Req r, FileItem f)
        {
            foreach (var child in Children(r, f.Guid).ToList())
                Delete(r, child);
            r.S.Files.Remove(f);
        }

        static FileItem ByPath(Req r, string path)
        {
            FileItem f = null;
            foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                f = Children(r, f?.Guid ?? "").FirstOrDefault(x => x.Name == part) ?? throw new ApiError(404, "No file " + path);
            return f ?? throw new ApiError(404, "No file " + path);
        }

        static IResult Content(Req r, FileItem f)
        {
            return f.IsDir ? throw new ApiError(400, "A folder has no bytes") : Bytes(r, f.Bytes, "application/octet-stream");
        }

        static void FillAdded(ModelStorageAdd m, FileItem f, Req r)
        {
            m.Guid = f.Guid; m.Parent = f.Parent; m.Name = f.Name; m.Owner = r.S.Accounts.FirstOrDefault(a => a.Id == f.Owner)?.Guuid; m.IsDirectory = (short)(f.IsDir ? 1 : 0);
        }

        // ModelStorageFile re-declares the fields of ModelStorageAdd, so they are set through its own type.
        static void FillFile(ModelStorageFile m, FileItem f, Req r)
        {
            m.Guid = f.Guid; m.Parent = f.Parent; m.Name = f.Name; m.Owner = r.S.Accounts.FirstOrDefault(a => a.Id == f.Owner)?.Guuid; m.IsDirectory = (short)(f.IsDir ? 1 : 0);
            var children = r.S.Files.Where(x => x.Owner == f.Owner && x.Parent == f.Guid).ToList();
            m.IsEmpty = (short)(children.Any() ? 0 : 1); m.ShareGuid = f.Share; m.SubDirCount = children.Count(x => x.IsDir);
        }
    }
}
