// Stands in for the Rennobex API server: accounts, sign-in and captcha, profile, family, images, push tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Http;
using Rennobex.Core.BusinessLayer.Models;
using static RennobexServer.Server;

namespace RennobexServer
{
    static class Accounts
    {
        const int FailuresBeforeCaptcha = 3;

        public static void Map()
        {
            On("api/Login.jaxis", Login, false);
            On("api/Register.jaxis", Register, false);
            On("api/Activate.jaxis", Activate, false);
            On("api/ForgotPassword.jaxis", Forgot, false);
            On("api/ForgotPasswordConfirm.jaxis", ForgotConfirm, false);
            On("api/ChangePassword.jaxis", ChangePassword);
            On("api/CaptchaNeed.jaxis", CaptchaNeed, false);
            On("api/CaptchaGet.jaxis", CaptchaGet, false);
            On("push/TokenAdd.jaxis", PushToken);
            On("api/ClientGet.jaxis", ClientGet);
            On("api/ClientEdit.jaxis", ClientEdit);
            On("api/FamilyListGet.jaxis", r => Ok(Rows<FamilyItem, Member>(new[] { (Member)r.Me }.Concat(r.Me.Family), (f, m) => FillMember(f, m, r))));
            On("api/ChildAdd.jaxis", ChildAdd);
            On("api/ClientDeleteRequest.jaxis", DeleteRequest);
            On("api/ClientDeleteConfirm.jaxis", DeleteConfirm);
            On("api/ImageAdd.jaxis", ImageAdd);
            On("api/ImageUrlGet.jaxis", r => Ok(One<ImageUrlItem>(i => i.Url = r.Image(r.S.Images.ContainsKey(r.Need("Guid")) ? r["Guid"] : throw new ApiError(404, "No image " + r["Guid"])))));
            On("api/ClinicImageGet.jaxis", ImageGet, false);
        }

        static IResult Login(Req r)
        {
            int failed;
            r.S.Failures.TryGetValue(r.Ip, out failed);
            if (failed >= FailuresBeforeCaptcha)
            {
                string text;
                var id = r["CaptchaUrl"] ?? "";
                var right = r.S.Captchas.TryGetValue(id, out text) && string.Equals(text, r["CaptchaText"], StringComparison.OrdinalIgnoreCase);
                r.S.Captchas.Remove(id);
                if (!right)
                    throw new ApiError(403, "Enter the text from the picture");
            }
            var a = r.S.ByLogin(r["Login"]);
            if (a == null || a.Hash != r["Password"])
            {
                r.S.Failures[r.Ip] = failed + 1;
                throw new ApiError(403, "Wrong login or password");
            }
            if (!a.Active)
                throw new ApiError(403, "The account is not activated yet");
            r.S.Failures.Remove(r.Ip);
            var token = Guid.NewGuid().ToString("N");
            r.S.Tokens[token] = a.Id;
            return Ok(One<ModelUserToken>(t => { t.Id = a.Id.ToString(); t.Token = token; }));
        }

        static IResult CaptchaNeed(Req r)
        {
            int failed;
            r.S.Failures.TryGetValue(r.Ip, out failed);
            var table = new NorreRia.Transport.Table<ModelCaptchaUrl>();
            if (failed >= FailuresBeforeCaptcha)
            {
                var id = Guid.NewGuid().ToString("N");
                r.S.Captchas[id] = State.Code().Substring(0, 5);
                ((ModelCaptchaUrl)table.AddRecord()).CaptchaUrl = id;
            }
            return Ok(table);
        }

        static IResult CaptchaGet(Req r)
        {
            string text;
            if (!r.S.Captchas.TryGetValue(r.Need("Image"), out text))
                throw new ApiError(404, "No such captcha");
            return Picture(r, string.Join(" ", text.ToCharArray()));
        }

        /// <summary>A picture with a text on it (captcha, and the pictures of the seed's clinics, doctors and news).</summary>
        public static IResult Picture(Req r, string text)
        {
            var svg = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"300\" height=\"120\"><rect width=\"300\" height=\"120\" fill=\"#dde8f0\"/>"
                      + "<text x=\"150\" y=\"66\" font-size=\"22\" text-anchor=\"middle\">" + WebUtility.HtmlEncode(text) + "</text></svg>";
            return Bytes(r, Encoding.UTF8.GetBytes(svg), "image/svg+xml");
        }

        static IResult Register(Req r)
        {
            var phone = r["Phone"];
            var email = r["Email"];
            if (phone == null && email == null)
                throw new ApiError(400, "Give a phone or an e-mail");
            if (r.S.Accounts.Any(a => a.Is(phone) || a.Is(email)))
                throw new ApiError(409, "An account with this phone or e-mail exists");
            var account = new Account
            {
                Id = (int)r.S.Next(), Phone = phone, Email = email, Hash = r.Need("Password"),
                First = r.Need("FirstName"), Last = r["LastName"], Middle = r["MiddleName"], City = r.S.Cities.First().Id
            };
            r.S.Accounts.Add(account);
            Send(account, email ?? phone, "activation");
            return Ok();
        }

        /// <summary>Stands in for the SMS or e-mail: the code is printed on the server's console.</summary>
        static void Send(Account a, string to, string what)
        {
            a.Code = State.Code();
            Console.WriteLine("Code for " + what + " of " + to + ": " + a.Code);
        }

        static Account Coded(Req r, string codeField)
        {
            var a = r.S.ByLogin(r["Login"]) ?? throw new ApiError(404, "No account with this login");
            if (a.Code == null || a.Code != r[codeField])
                throw new ApiError(403, "Wrong code");
            a.Code = null;
            return a;
        }

        static IResult Activate(Req r)
        {
            Coded(r, "ActivationCode").Active = true;
            return Ok();
        }

        static IResult Forgot(Req r)
        {
            var a = r.S.ByLogin(r["Login"]) ?? throw new ApiError(404, "No account with this login");
            Send(a, r["Login"], "a new password");
            return Ok();
        }

        static IResult ForgotConfirm(Req r)
        {
            var hash = r.Need("NewPassword");
            Coded(r, "Code").Hash = hash;
            return Ok();
        }

        static IResult ChangePassword(Req r)
        {
            if (r.Me.Hash != r["CurrentPassword"])
                throw new ApiError(403, "The current password is wrong");
            if (r.Need("NewPassword") != r["NewPasswordConfirm"])
                throw new ApiError(400, "The new password and its confirmation differ");
            r.Me.Hash = r["NewPassword"];
            return Ok();
        }

        static IResult PushToken(Req r)
        {
            var token = new Dictionary<string, string>(r.F) { ["Account"] = r.Me.Id.ToString() };
            token.Remove("Token");
            r.S.Push.RemoveAll(p => p["DeviceId"] == r.Need("DeviceId"));
            r.S.Push.Add(token);
            return Ok();
        }

        static IResult ClientGet(Req r)
        {
            var a = r.Me;
            var city = r.S.City(a.City);
            return Ok(One<ModelClient>(c =>
            {
                c.ClientId = a.Id; c.ClientFirstName = a.First; c.ClientLastName = a.Last; c.ClientMiddleName = a.Middle;
                c.ClientImageUrl = r.Image(a.Image); c.LocationName = city?.Name; c.ClientAddress = a.Address; c.ClientPhone = a.Phone;
                c.LocationLongitude = city?.Lon ?? 0; c.LocationLatitude = city?.Lat ?? 0; c.LocationId = a.City; c.ClientEmail = a.Email; c.Snils = a.Snils;
            }));
        }

        static Member Person(Req r, string guuid)
        {
            if (guuid == null || guuid == r.Me.Guuid)
                return r.Me;
            return r.Me.Family.FirstOrDefault(m => m.Guuid == guuid) ?? throw new ApiError(404, "No family member " + guuid);
        }

        static IResult ClientEdit(Req r)
        {
            var m = Person(r, r["Guuid"]);
            m.First = r.Need("FirstName");
            m.Last = r["LastName"];
            m.Middle = r["MiddleName"];
            m.Snils = r["Snils"];
            m.Image = r["Image"] ?? m.Image;
            return Ok();
        }

        static void FillMember(FamilyItem f, Member m, Req r)
        {
            f.Guuid = m.Guuid; f.IsChild = m is Account ? 0 : 1; f.ClientId = (m as Account)?.Id ?? 0;
            f.FirstName = m.First; f.LastName = m.Last; f.MiddleName = m.Middle; f.Image = r.Image(m.Image); f.Snils = m.Snils;
        }

        static IResult ChildAdd(Req r)
        {
            var child = new Member { First = r.Need("FirstName"), Last = r.Need("LastName"), Middle = r["MiddleName"], Snils = r["Snils"], Image = r["Image"] };
            r.Me.Family.Add(child);
            return Ok(One<GuidItem>(g => g.Guuid = child.Guuid));
        }

        static IResult DeleteRequest(Req r)
        {
            var m = Person(r, r["Guuid"]);
            Send(r.Me, r.Me.Email ?? r.Me.Phone, "deleting the profile of " + m.First);
            return Ok();
        }

        static IResult DeleteConfirm(Req r)
        {
            var m = Person(r, r["Guuid"]);
            if (r.Me.Code == null || r.Me.Code != r["Code"])
                throw new ApiError(403, "Wrong code");
            r.Me.Code = null;
            if (m != r.Me)
                r.Me.Family.Remove(m);
            else
            {
                r.S.Accounts.Remove(r.Me);
                foreach (var t in r.S.Tokens.Where(t => t.Value == r.Me.Id).ToList())
                    r.S.Tokens.Remove(t.Key);
            }
            return Ok();
        }

        static IResult ImageAdd(Req r)
        {
            var guid = Guid.NewGuid().ToString();
            r.S.Images[guid] = Req.Bytes(r.File("Image"));
            return Ok(One<ModelClientImage>(i => i.ClientImageGuid = guid));
        }

        /// <summary>A kept image by its guid, or the picture of a seed clinic or doctor ("clinic-1", "expert-2").</summary>
        static IResult ImageGet(Req r)
        {
            byte[] bytes;
            var name = r.Need("Image");
            if (r.S.Images.TryGetValue(name, out bytes))
                return Bytes(r, bytes, "image/jpeg");
            var parts = name.Split('-');
            int id;
            if (parts.Length == 2 && int.TryParse(parts[1], out id))
            {
                if (parts[0] == "clinic")
                    return Picture(r, r.S.Clinic(id).Name);
                if (parts[0] == "expert")
                    return Picture(r, r.S.Doctor(id).Name);
            }
            throw new ApiError(404, "No image " + name);
        }
    }
}
