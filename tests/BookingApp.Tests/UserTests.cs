/*
 * Covers account management through the signed-in admin: profile and password changes, addresses,
 * uploaded files and logos, creating merchants, franchises and staff, paged user lists,
 * deactivation and deletion, and merchant verification. Each test that changes an account first
 * makes a new one with api.NewUser. This keeps the shared admin account, which other test classes
 * rely on, mostly untouched. Read looks up one user by id and expects exactly one match.
 */
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Services.Services;
using BookingWebApp.Common.Entities.ReqModels.User;

namespace BookingApp.Tests
{
    [Collection("api")]
    public class UserTests
    {
        readonly SignedIn api;
        public UserTests(SignedIn api) => this.api = api;

        async Task<UserViewModel> Read(int id) => (await api.Users.getUserById(id)).model!.data.Single();

        [Fact]
        public async Task UpdateProfile_replaces_the_sent_fields()
        {
            var id = await api.NewUser("profile");
            // City is sent as 3 with no email, so the read below expects email to keep its
            // registered value.
            var res = await api.Users.UpdateProfile(new UpdateProfileReqModel { UserId = id, Name = "Renamed", City = 3 });
            Assert.Equal("Renamed", res.model!.data!.Name);
            var user = await Read(id);
            Assert.Equal(("Renamed", 3, "profile@test.example"), (user.Name, user.City, user.Email));
            // Updating a user id that does not exist is expected to fail.
            Assert.False((await api.Users.UpdateProfile(new UpdateProfileReqModel { UserId = -1, Name = "x" })).model!.Status);
        }

        [Fact]
        public async Task ChangePassword_lets_only_the_new_one_in()
        {
            var id = await api.NewUser("password");
            // A wrong old password is expected to leave the password unchanged.
            Assert.False((await api.Users.changePassword(new ChangePasswordReqModel { UserId = id, OldPassword = "bad", NewPassword = "new" })).model!.Status);
            Assert.True((await api.Users.changePassword(new ChangePasswordReqModel { UserId = id, OldPassword = "pw", NewPassword = "new" })).model!.Status);
            // After the change the old password no longer signs in and the new one does.
            Assert.False((await api.Users.Login(new AuthenticationReqModel { Email = "password@test.example", Password = "pw" })).model!.Status);
            Assert.True((await api.Users.Login(new AuthenticationReqModel { Email = "password@test.example", Password = "new" })).model!.Status);
        }

        [Fact]
        public async Task Addresses_are_created_updated_and_deleted()
        {
            var created = await api.Users.createAddress(new AddressViewModel { AddressTitle = "Home", AdressDetail = "1 Main St", CityId = 1 });
            var id = int.Parse(created.model!.ExtraMessage);
            // The address list belongs to the signed-in account, so Single picks out the new entry
            // by its id among the others.
            var mine = (await api.Users.getAddressResModel(api.Account.UserId)).model!.data!;
            Assert.Equal("Home", mine.Single(a => a.AddressId == id).AddressTitle);

            await api.Users.updateAddress(new AddressViewModel { AddressId = id, AddressTitle = "Office", AdressDetail = "2 Main St" });
            Assert.Equal("Office", (await api.Users.getUserAddress(id)).model!.data!.Single().AddressTitle);
            // Updating an address id that does not exist is expected to fail.
            Assert.False((await api.Users.updateAddress(new AddressViewModel { AddressId = -1, AddressTitle = "x" })).model!.Status);

            Assert.True((await api.Users.delAddress(id)).model!.Status);
            // After deletion, fetching the address by its id returns an empty list rather than an
            // error.
            Assert.Empty((await api.Users.getUserAddress(id)).model!.data!);
        }

        [Fact]
        public async Task Gallery_upload_reads_back_and_deletes()
        {
            var bytes = new byte[] { 1, 2, 3, 4 };
            var up = await api.Users.AddGallery(new VerifyMerchantReqModel { File = SignedIn.File(bytes), v_doc_type = "licence", UserId = api.Account.UserId });
            Assert.True(up.model!.Status);
            // The upload returns the new file id in ExtraMessage, which locates the file among the
            // account's other files.
            var file = (await api.Users.getMchGallery(api.Account.UserId)).model!.data.Single(f => f.Id == int.Parse(up.model.ExtraMessage));
            Assert.Equal("licence", file.FileType);
            Assert.Equal(bytes, await api.Media(file.Filepath));

            Assert.True((await api.Users.delMchGallery(file.Id)).model!.Status);
            Assert.DoesNotContain((await api.Users.getMchGallery(api.Account.UserId)).model!.data, f => f.Id == file.Id);
            // Deleting a file that is already gone is expected to fail.
            Assert.False((await api.Users.delMchGallery(file.Id)).model!.Status);
        }

        [Fact]
        public async Task SaveLogo_sets_the_logo()
        {
            var id = await api.NewUser("logo");
            // The file overload saves the logo for the user id in the request.
            await api.Users.SaveLogo(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 9, 8 }), v_doc_type = "logo", UserId = id });
            var logo = (await Read(id)).Logo!;
            Assert.StartsWith("logos/", logo);
            Assert.Equal(new byte[] { 9, 8 }, await api.Media(logo));

            // The string overload takes a path and sets it as the signed-in account's logo.
            await api.Users.SaveLogo("logos/chosen.png");
            Assert.Equal("logos/chosen.png", (await Read(api.Account.UserId)).Logo);
        }

        [Fact]
        public async Task Accounts_get_their_kind_from_the_call()
        {
            // UserType is sent as 1, but the test expects CreateMerchant to set the merchant role
            // itself, record the caller as creator and keep ParentId and the business name.
            var req = new CreateUserReqModel { Name = "Shop", Email = "shop@test.example", Password = "pw", UserType = 1, ParentId = 7, BussinessName = "Shop Ltd" };
            var merchant = await Read(int.Parse((await api.Users.CreateMerchant(req)).model!.ExtraMessage));
            Assert.Equal(((int)Const.Roles.Merchant, api.Account.UserId, 7, "Shop Ltd"), (merchant.UserType, merchant.CreatedBy, merchant.parent_id, merchant.BussinessName));
            // This request reuses the merchant's email, so creating staff with it is expected to
            // fail.
            Assert.False((await api.Users.CreateStaff(req)).model!.Status);
            // A request without a password is expected to be rejected.
            Assert.False((await api.Users.CreateStaff(new CreateUserReqModel { Email = "nopw@test.example" })).model!.Status);

            var franchise = await api.Users.CreateFranchise(new CreateUserReqModel { Email = "fr@test.example", Password = "pw" });
            var staff = await api.Users.CreateStaff(new CreateUserReqModel { Email = "st@test.example", Password = "pw" });
            // Franchise and staff accounts are created the same way and must end up with different
            // user types.
            Assert.NotEqual((await Read(int.Parse(franchise.model!.ExtraMessage))).UserType, (await Read(int.Parse(staff.model!.ExtraMessage))).UserType);
        }

        [Fact]
        public async Task User_lists_filter_and_page()
        {
            var boss = await api.NewUser("boss");
            // The test signs in as the new user, so the accounts created below are recorded as
            // created by that user.
            var login = (await api.Users.Login(new AuthenticationReqModel { Email = "boss@test.example", Password = "pw" })).model!.data!;
            var users = new UserService(SignedIn.Http(login));
            foreach (var n in new[] { "m1", "m2", "m3" })
                await users.CreateMerchant(new CreateUserReqModel { Email = n + "@test.example", Password = "pw", ParentId = boss });
            await users.CreateStaff(new CreateUserReqModel { Email = "s1@test.example", Password = "pw", ParentId = boss });

            var page2 = (await users.getUsersByCreatedId(new GetUserReqModel { createdBy = boss, pageNo = 2, pageSize = 3 })).model!;
            // Three merchants plus one staff make 4 users. With a page size of 3, page 2 holds
            // only the fourth, the staff account.
            Assert.Equal((4, 2, 3), (page2.totalCount, page2.pageNo, page2.pageSize));
            Assert.Equal("s1@test.example", page2.data.Single().Email);
            var merchants = (await users.getMerchantsByFranchiseId(new GetUserReqModel { createdBy = boss, pageNo = 1, pageSize = 10 })).model!;
            // The merchant list leaves out the staff account; comparing the first two letters of
            // each email checks the order.
            Assert.Equal(new[] { "m1", "m2", "m3" }, merchants.data.Select(u => u.Email![..2]));

            // The page size of 1000 is large enough to take in everything the shared run has
            // created, so the new merchant should be on page 1.
            var active = (await users.getUsers(new GetUserReqModel { UserType = (int)Const.Roles.Merchant, IsActive = true, pageNo = 1, pageSize = 1000 })).model!.data;
            Assert.Contains(active, u => u.Email == "m1@test.example");
            Assert.All(active, u => Assert.Equal((int)Const.Roles.Merchant, u.UserType));
        }

        [Fact]
        public async Task Accounts_are_deactivated_and_deleted()
        {
            var id = await api.NewUser("gone");
            // A deactivated account is expected to appear when listing inactive users.
            Assert.True((await api.Users.UpdateUserActiveStatus(new UpdateUserStatusReqModel { user_id = id, is_active = false })).model!.Status);
            var inactive = (await api.Users.getUsers(new GetUserReqModel { IsActive = false, pageNo = 1, pageSize = 1000 })).model!.data;
            Assert.Contains(inactive, u => u.UserId == id);

            Assert.True((await api.Users.DeleteUser(id)).model!.Status);
            Assert.False((await api.Users.getUserById(id)).model!.Status);
            Assert.False((await api.Users.DeleteUser(id)).model!.Status);
            // Changing the status of a deleted account is expected to fail.
            Assert.False((await api.Users.UpdateUserActiveStatus(new UpdateUserStatusReqModel { user_id = id })).model!.Status);
        }

        [Fact]
        public async Task MarkVerifiedMerchant_verifies_only_merchants()
        {
            var id = int.Parse((await api.Users.CreateMerchant(new CreateUserReqModel { Email = "verify@test.example", Password = "pw" })).model!.ExtraMessage);
            Assert.True((await api.Users.MarkVerifiedMerchant(id)).model!.Status);
            var merchant = await Read(id);
            Assert.True(merchant.is_verfied);
            Assert.Equal(api.Account.UserId, merchant.verified_by);
            // The signed-in admin is not a merchant, so verifying that account is expected to
            // fail.
            Assert.False((await api.Users.MarkVerifiedMerchant(api.Account.UserId)).model!.Status);
        }
    }
}
