/*
 * Exercises sign-up, sign-in and the signed-in check against the running API, using a guest
 * service built with no user as well as the shared signed-in fixture. The registration test uses
 * its own address, because registering the same request a second time must fail.
 */
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Services.Services;

namespace BookingApp.Tests
{
    [Collection("api")]
    public class AuthTests
    {
        readonly SignedIn api;
        public AuthTests(SignedIn api) => this.api = api;

        [Fact]
        public async Task Register_then_log_in()
        {
            // A service built from Http(null) carries no user claim, so it calls the API as a
            // guest.
            var guest = new UserService(SignedIn.Http(null));
            var req = new AuthenticationReqModel { Name = "Ann", Email = "ann@test.example", Password = "pw1", Mobile = "0300" };
            Assert.True((await guest.Register(req)).model!.Status);
            // The identical request is sent again, and the test expects the duplicate to be
            // refused.
            Assert.False((await guest.Register(req)).model!.Status);

            var wrong = await guest.Login(new AuthenticationReqModel { Email = req.Email, Password = "nope" });
            Assert.False(wrong.model!.Status);
            // A failed login is expected to return no user data at all, not a partly filled
            // record.
            Assert.Null(wrong.model.data);

            // Signs in by mobile number instead of email, so the test expects either identifier to
            // work with the password.
            var login = (await guest.Login(new AuthenticationReqModel { Mobile = "0300", Password = "pw1" })).model!;
            Assert.True(login.Status);
            Assert.Equal("Ann", login.data!.Name);
            Assert.False(string.IsNullOrEmpty(login.data.AccessToken));
            // The returned account must carry a non-empty token but no password.
            Assert.Null(login.data.Password);
        }

        [Fact]
        public async Task IsEmailExist_sees_a_registration()
        {
            Assert.False((await api.Utils.IsEmailExist("new@test.example")).model!.Status);
            // A null email is expected to report "not found" rather than throw.
            Assert.False((await api.Utils.IsEmailExist(null!)).model!.Status);
            await api.Users.Register(new AuthenticationReqModel { Email = "new@test.example", Password = "pw" });
            Assert.True((await api.Utils.IsEmailExist("new@test.example")).model!.Status);
        }

        [Fact]
        public async Task GetUserById_needs_a_sign_in()
        {
            var me = (await api.Users.getUserById(api.Account.UserId)).model!;
            Assert.Equal(api.Account.Email, me.data.Single().Email);
            // A negative id matches no user, so the test expects a false status rather than an
            // error.
            Assert.False((await api.Users.getUserById(-1)).model!.Status);

            var guest = await new UserService(SignedIn.Http(null)).getUserById(api.Account.UserId);
            // Without a user claim the call is expected to end with HTTP 401, the error filled in
            // and no model.
            Assert.Equal(401, guest.status_code);
            Assert.NotNull(guest.error);
            Assert.Null(guest.model);
        }
    }
}
