// Stand-in for the remote booking API: keeps everything in memory for the life of its process.
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.Dtos.file;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.auth;
using Microsoft.Extensions.FileProviders;
using PelmeDex.Common.Entities.ResModel;
using System.Text.Json;

namespace BookingApi
{
    /// <summary>
    /// The app and its in-memory data. Each area maps its endpoints in a file of its own.
    /// </summary>
    public partial class StandIn
    {
        readonly List<UserViewModel> users = new();
        readonly Dictionary<string, int> tokens = new();
        readonly List<(string kind, int owner, FileViewModel file)> files = new();
        readonly string media = Directory.CreateTempSubdirectory("booking-media").FullName;
        int lastId = 1000;

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            new StandIn().Map(app);
            return app;
        }

        void Map(WebApplication app)
        {
            foreach (var folder in Enum.GetNames<Const.Folders>())
                Directory.CreateDirectory(Path.Combine(media, folder));
            app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(media), ServeUnknownFileTypes = true });

            var gate = new SemaphoreSlim(1);
            app.Use(async (c, next) =>
            {
                var path = c.Request.Path.Value ?? "";
                bool open = path.StartsWith("/api/Pub/", StringComparison.OrdinalIgnoreCase)
                    || (HttpMethods.IsGet(c.Request.Method) && path.StartsWith("/api/Utils/", StringComparison.OrdinalIgnoreCase));
                var auth = c.Request.Headers.Authorization.ToString();
                if (auth.StartsWith("Bearer ") && tokens.TryGetValue(auth[7..], out var me))
                    c.Items["me"] = me;
                else if (!open)
                {
                    c.Response.StatusCode = 401;
                    await c.Response.WriteAsync("Sign in first.");
                    return;
                }
                await gate.WaitAsync();
                try { await next(); } finally { gate.Release(); }
            });

            app.MapPost("api/Pub/Register", (AuthenticationReqModel r) =>
            {
                if (string.IsNullOrEmpty(r.Email) || string.IsNullOrEmpty(r.Password)) return Fail("Email and Password are required.");
                if (users.Any(u => u.Email == r.Email)) return Fail("The email is already registered.");
                users.Add(new UserViewModel { UserId = NewId(), Name = r.Name, CountryCode = r.CountryCode, Mobile = r.Mobile, Email = r.Email, Password = r.Password, UserType = r.UserType, IsActive = true, CreatedAt = DateTime.Now, ModifiedAt = DateTime.Now });
                return Ok("Registered.", users[^1].UserId);
            });
            app.MapPost("api/Pub/Login", (AuthenticationReqModel r, HttpContext c) =>
            {
                var u = users.FirstOrDefault(u => ((!string.IsNullOrEmpty(r.Email) && u.Email == r.Email) || (!string.IsNullOrEmpty(r.Mobile) && u.Mobile == r.Mobile)) && u.Password == r.Password);
                if (u == null) return Fail("Wrong email, mobile or password.");
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = u.UserId;
                var data = Public(u);
                data.AccessToken = token;
                data.MediaBaseurl = MediaBaseurl(c);
                return Done(new LoginResModel { data = data });
            });
            app.MapGet("api/Utils/IsEmailExist", (string? email) =>
                !string.IsNullOrEmpty(email) && users.Any(u => u.Email == email) ? Ok("The email exists.") : Fail("No account has this email.", 404));
            app.MapGet("api/User/GetUserById", (int user_id) =>
                users.FirstOrDefault(u => u.UserId == user_id) is { } u ? Done(new GetUserResModel { data = new() { Public(u) } }) : Fail("No such user.", 404));

            MapUsers(app);
            MapUtils(app);
            MapRooms(app);
            MapVehicles(app);
        }

        int NewId() => ++lastId;

        static int Me(HttpContext c) => (int)c.Items["me"]!;

        static string MediaBaseurl(HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}/";

        static BaseResponseModel Ok(string message = "Done.", int? id = null) =>
            new BaseResponseModel { Status = true, Message = message, ExtraMessage = id?.ToString(), status_code = 200 };

        static BaseResponseModel Fail(string message, int code = 400) =>
            new BaseResponseModel { Status = false, Message = message, status_code = code };

        static T Done<T>(T res) where T : BaseResponseModel
        {
            res.Status = true;
            res.Message = "Done.";
            res.status_code = 200;
            return res;
        }

        static T Clone<T>(T item) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(item))!;

        static UserViewModel Public(UserViewModel u)
        {
            var copy = Clone(u);
            copy.Password = null;
            return copy;
        }

        /// <summary>
        /// Copies every non-null property of from onto the same-named property of to.
        /// </summary>
        static void Copy(object from, object to, params string[] skip)
        {
            foreach (var p in from.GetType().GetProperties())
            {
                var target = to.GetType().GetProperty(p.Name);
                var value = p.GetValue(from);
                if (value != null && target != null && !skip.Contains(p.Name) && target.PropertyType.IsInstanceOfType(value))
                    target.SetValue(to, value);
            }
        }

        /// <summary>
        /// One page of items: pageNo counts from 1, and total counts every item.
        /// </summary>
        static (List<V> page, int total) Page<V>(IEnumerable<V> items, PageBaseReqModel q)
        {
            var all = items.ToList();
            return (all.Skip((Math.Max(q.pageNo, 1) - 1) * q.pageSize).Take(q.pageSize).ToList(), all.Count);
        }
    
        /// <summary>
        /// Saves the multipart part "file" under folder and files it as kind, for the owner whose id
        /// the form field ownerField carries, when exists says there is such an owner.
        /// </summary>
        async Task<BaseResponseModel> AddFile(HttpRequest req, string kind, Const.Folders folder, string ownerField, Func<int, bool> exists)
        {
            var form = await req.ReadFormAsync();
            var file = form.Files["file"];
            if (file == null) return Fail("No file was sent.");
            if (!int.TryParse(form[ownerField], out var owner) || !exists(owner)) return Fail("No such " + ownerField + ".", 404);
            var id = NewId();
            var saved = new FileViewModel { Id = id, FileType = form["v_doc_type"].ToString(), Filepath = $"{folder}/{id}{Path.GetExtension(file.FileName)}" };
            using (var stream = File.Create(Path.Combine(media, saved.Filepath)))
                await file.CopyToAsync(stream);
            files.Add((kind, owner, saved));
            return Ok("Saved.", id);
        }

        List<FileViewModel> Files(string kind, int owner) =>
            files.Where(f => f.kind == kind && f.owner == owner).Select(f => f.file).ToList();

        BaseResponseModel DelFile(string kind, int id)
        {
            var i = files.FindIndex(f => f.kind == kind && f.file.Id == id);
            if (i < 0) return Fail("No such file.", 404);
            File.Delete(Path.Combine(media, files[i].file.Filepath));
            files.RemoveAt(i);
            return Ok("Deleted.");
        }
    }
}
