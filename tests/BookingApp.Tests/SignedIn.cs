/*
 * Shared xUnit fixture for the "api" collection. InitializeAsync builds and starts the API on a
 * free local port and publishes its URL through BOOKING_API_URL. It then registers and signs in an
 * admin account and builds the four service clients around that account's claim. The clients are
 * created only after the variable is set and the login succeeds. Tests reuse this single account,
 * server and set of clients.
 */
using BookingApi;
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Services.Services;
using BookingWebApp.Services.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System.Security.Claims;

namespace BookingApp.Tests
{
    /// <summary>
    /// Starts the booking API stand-in on 127.0.0.1 and signs a user in as a web app does.
    /// </summary>
    public class SignedIn : IAsyncLifetime
    {
        public WebApplication Api = null!;
        public UserViewModel Account = null!;
        public UserService Users = null!;
        public UtilsService Utils = null!;
        public RoomService Rooms = null!;
        public VehicleService Vehicles = null!;

        public async Task InitializeAsync()
        {
            // Port 0 lets the operating system choose a free port; the chosen address is read back
            // from Api.Urls after the server starts.
            Api = StandIn.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            await Api.StartAsync();
            // The URL is given a trailing slash and set before any client below is constructed.
            Environment.SetEnvironmentVariable("BOOKING_API_URL", Api.Urls.First() + "/");
            var guest = new UserService(Http(null));
            // The account is registered as Admin; the tests assert "Owner" as the owner and
            // creator name on the rooms they create.
            var owner = new AuthenticationReqModel { Name = "Owner", Email = "owner@test.example", Password = "secret", UserType = (int)Const.Roles.Admin };
            await guest.Register(owner);
            // Login returns the full account, including the token and the media base URL, which
            // then serves as the claim for every signed-in client.
            Account = (await guest.Login(owner)).model!.data!;
            var http = Http(Account);
            Users = new UserService(http);
            Utils = new UtilsService(http);
            Rooms = new RoomService(http);
            Vehicles = new VehicleService(http);
        }

        /// <summary>
        /// Stopping the API happens once, after every test in the collection has finished.
        /// </summary>
        public async Task DisposeAsync() => await Api.DisposeAsync();

        /// <summary>
        /// An HttpServices for the user held in the "name" claim, or for nobody.
        /// </summary>
        public static HttpServices Http(UserViewModel? user)
        {
            var context = new DefaultHttpContext();
            if (user != null)
                context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, JsonConvert.SerializeObject(user)) }, "test"));
            return new HttpServices(new HttpContextAccessor { HttpContext = context });
        }

        /// <summary>
        /// Registers an account named name, with the email name@test.example and the password "pw".
        /// </summary>
        public async Task<int> NewUser(string name) =>
            int.Parse((await Users.Register(new AuthenticationReqModel { Name = name, Email = name + "@test.example", Password = "pw" })).model!.ExtraMessage);

        /// <summary>
        /// The form field is always "file" and the file name always "photo.png", whatever the bytes
        /// are.
        /// </summary>
        public static IFormFile File(byte[] bytes) => new FormFile(new MemoryStream(bytes), 0, bytes.Length, "file", "photo.png");

        /// <summary>
        /// Joins the account's media base URL to the relative path that the upload endpoints
        /// return.
        /// </summary>
        public async Task<byte[]> Media(string filepath) => await new HttpClient().GetByteArrayAsync(Account.MediaBaseurl + filepath);
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<SignedIn> { }
}
