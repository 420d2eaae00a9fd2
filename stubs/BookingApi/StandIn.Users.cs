// Stand-in for the remote booking API: the api/User endpoints.
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.auth;
using BookingApp.Common.Entities.ResModels.user;
using BookingWebApp.Common.Entities.ReqModels.User;

namespace BookingApi
{
    public partial class StandIn
    {
        /// <summary>
        /// Const.Roles names no franchise or staff code, so the stand-in keeps its own.
        /// </summary>
        public const int FranchiseRole = 1004, StaffRole = 1005;

        readonly List<AddressViewModel> addresses = new();

        UserViewModel? User(int id) => users.FirstOrDefault(u => u.UserId == id);

        void MapUsers(WebApplication app)
        {
            app.MapPost(APIs.UpdateProfile, (UpdateProfileReqModel r) =>
            {
                if (User(r.UserId) is not { } u) return Fail("No such user.", 404);
                Copy(r, u, nameof(r.UserId));
                u.ModifiedAt = DateTime.Now;
                return Done(new LoginResModel { data = Public(u) });
            });
            app.MapPost(APIs.ChangePassword, (ChangePasswordReqModel r) =>
            {
                if (User(r.UserId) is not { } u || u.Password != r.OldPassword) return Fail("The current password does not match.");
                if (string.IsNullOrEmpty(r.NewPassword)) return Fail("The new password is empty.");
                u.Password = r.NewPassword;
                return Ok("Password changed.");
            });

            app.MapPost(APIs.CreateAddress, (AddressViewModel r, HttpContext c) =>
            {
                r.AddressId = NewId();
                r.UserId = r.UserId == 0 ? Me(c) : r.UserId;
                r.CreatedAt = r.ModifiedAt = DateTime.Now;
                addresses.Add(r);
                return Ok("Address added.", r.AddressId);
            });
            app.MapPost(APIs.UpdateAddress, (AddressViewModel r) =>
            {
                if (addresses.FirstOrDefault(a => a.AddressId == r.AddressId) is not { } a) return Fail("No such address.", 404);
                Copy(r, a, nameof(r.UserId), nameof(r.CreatedAt));
                a.ModifiedAt = DateTime.Now;
                return Ok("Address updated.");
            });
            app.MapDelete(APIs.DelAddress, (int AddressId) =>
                addresses.RemoveAll(a => a.AddressId == AddressId) > 0 ? Ok("Address deleted.") : Fail("No such address.", 404));
            app.MapGet(APIs.GetAddress, (int id) =>
                Done(new GetAddressResModel { data = addresses.Where(a => a.UserId == id).ToList() }));
            app.MapGet(APIs.GetUserAddress, (int id) =>
                Done(new GetAddressResModel { data = addresses.Where(a => a.AddressId == id).ToList() }));

            app.MapPost(APIs.AddGallery, (HttpRequest req) => AddFile(req, "merchant", Const.Folders.gallery, "UserId", id => User(id) != null));
            app.MapGet(APIs.getMchGallery, (int id) => Done(new GetMerchantGalleryResModel { data = Files("merchant", id) }));
            app.MapDelete(APIs.DelMchGallery, (int galleryId) => DelFile("merchant", galleryId));

            app.MapPost(APIs.SaveLogo, async (HttpRequest req, HttpContext c) =>
            {
                if (!req.HasFormContentType)
                {
                    User(Me(c))!.Logo = await req.ReadFromJsonAsync<string>();
                    return Ok("Logo set.");
                }
                var res = await AddFile(req, "logo", Const.Folders.logos, "UserId", id => User(id) != null);
                if (res.Status)
                {
                    var logo = files[^1];
                    User(logo.owner)!.Logo = logo.file.Filepath;
                }
                return res;
            });

            app.MapPost(APIs.CreateFranchise, (CreateUserReqModel r, HttpContext c) => CreateUser(r, FranchiseRole, Me(c)));
            app.MapPost(APIs.CreateStaff, (CreateUserReqModel r, HttpContext c) => CreateUser(r, StaffRole, Me(c)));
            app.MapPost(APIs.CreateMerchant, (CreateUserReqModel r, HttpContext c) => CreateUser(r, (int)Const.Roles.Merchant, Me(c)));

            app.MapPost(APIs.getUsers, (GetUserReqModel r) =>
                Users(users.Where(u => (r.UserType == 0 || u.UserType == r.UserType) && u.IsActive == r.IsActive), r));
            app.MapPost(APIs.GetUsersByCreatedId, (GetUserReqModel r) => Users(users.Where(u => u.CreatedBy == r.createdBy), r));
            app.MapPost(APIs.getMerchantsByFranchiseId, (GetUserReqModel r) =>
                Users(users.Where(u => u.UserType == (int)Const.Roles.Merchant && u.parent_id == r.createdBy), r));

            app.MapPost(APIs.UpdateUserActiveStatus, (UpdateUserStatusReqModel r) =>
            {
                if (User(r.user_id) is not { } u) return Fail("No such user.", 404);
                u.IsActive = r.is_active;
                return Ok("Status updated.");
            });
            app.MapDelete(APIs.DeleteUser, (int user_id) =>
                users.RemoveAll(u => u.UserId == user_id) > 0 ? Ok("User deleted.") : Fail("No such user.", 404));
            app.MapGet(APIs.MarkVerifiedMerchant, (int merchant_id, HttpContext c) =>
            {
                if (User(merchant_id) is not { UserType: (int)Const.Roles.Merchant } u) return Fail("No such merchant.", 404);
                u.is_verfied = true;
                u.verified_by = Me(c);
                u.v_dtm = DateTime.Now;
                return Ok("Merchant verified.");
            });
        }

        BaseResponseModel CreateUser(CreateUserReqModel r, int kind, int me)
        {
            if (string.IsNullOrEmpty(r.Email) || string.IsNullOrEmpty(r.Password)) return Fail("Email and Password are required.");
            if (users.Any(u => u.Email == r.Email)) return Fail("The email is already registered.");
            var u = new UserViewModel { UserId = NewId(), IsActive = true, CreatedAt = DateTime.Now, ModifiedAt = DateTime.Now };
            Copy(r, u);
            u.UserType = kind;
            u.CreatedBy = me;
            u.parent_id = r.ParentId ?? 0;
            u.RoomBookingPercentage = r.RoomBookingPercentage ?? 0;
            users.Add(u);
            return Ok("Account created.", u.UserId);
        }

        GetUserResModel Users(IEnumerable<UserViewModel> found, GetUserReqModel r)
        {
            var (page, total) = Page(found.Select(Public), r);
            return Done(new GetUserResModel { pageNo = r.pageNo, pageSize = r.pageSize, totalCount = total, data = page });
        }
    }
}
