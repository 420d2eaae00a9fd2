// A web app's part, done with the library's own classes against the booking API at BOOKING_API_URL.
using BookingApp.Common.Const;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Services.Services;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System.Security.Claims;

Console.WriteLine("Booking API: " + Environment.GetEnvironmentVariable("BOOKING_API_URL"));
var accessor = new HttpContextAccessor { HttpContext = new DefaultHttpContext() };
var guest = new UserService(new HttpServices(accessor));
var utils = new UtilsService(new HttpServices(accessor));

var account = new AuthenticationReqModel { Name = "Example", Email = $"example{DateTime.Now.Ticks}@bookingdesk.example", Password = "example-pw", UserType = (int)Const.Roles.User };
Console.WriteLine("Email taken: " + (await utils.IsEmailExist(account.Email)).model?.Status);
Console.WriteLine("Register: " + await guest.Register(account));
var login = await guest.Login(account);
Console.WriteLine("Login: " + login);

// Sign in as a web app does: the "name" claim holds the account's JSON, token included.
accessor.HttpContext.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, JsonConvert.SerializeObject(login.model?.data)) }, "cookie"));
var users = new UserService(new HttpServices(accessor));
Console.WriteLine("GetUserById: " + await users.getUserById(login.model?.data?.UserId ?? 0));
