/*
 * Sends JSON and multipart requests to the booking API and returns each reply as a
 * ServiceBaseResModel instead of throwing. The constructor reads the signed-in user's access token
 * from the current HTTP context and sets it as the Bearer header of one HttpClient. Every later
 * Get, Post, Delete and UploadFile call on the instance shares that client. A success body is
 * deserialized into model; any other reply fills error with the endpoint, and only Unauthorized
 * also sets status_code to 401.
 */
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;


namespace BookingApp.Services.Services
{
    public class HttpServices : IHttpService, IDisposable
    {
        private IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Base address and Authorization header are set once in the constructor and never changed
        /// afterwards.
        /// </summary>
        private HttpClient client;
        public HttpServices(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;

            // The token is read here, once, so the header belongs to the user of the request
            // current when this instance was built.
            string token = getAuthToken();

            client = new HttpClient();
            // Relative endpoints resolve against this address; a set BOOKING_API_URL environment
            // variable takes precedence over the built-in constant.
            client.BaseAddress = new Uri(Environment.GetEnvironmentVariable("BOOKING_API_URL") ?? BookingApp.Common.Const.Const.BaseUrl);
            if (!string.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
        }
        public void Dispose()
        {
            client.Dispose();
        }
        /// <summary>
        /// Takes the first claim whose type contains "name" as a case-sensitive substring, parses
        /// its value as a UserViewModel JSON and returns AccessToken. A missing claim gives null,
        /// and so does any exception while parsing, including a value that parses to null and then
        /// throws on .AccessToken.
        /// </summary>
        public string getAuthToken()
        {
            var claims = _httpContextAccessor.HttpContext.User.Claims;
            if (claims != null)
            {
                var claim = claims.FirstOrDefault(c => c.Type.Contains("name"));
                if (claim != null)
                {
                    var obj = claim.Value;
                    try
                    {
                        return JsonConvert.DeserializeObject<UserViewModel>(obj).AccessToken;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Any 2xx reply is deserialized into model. Any other status leaves model unset and puts
        /// "Get: " + endpoint + ". " + the unescaped body into error. Exceptions inside the try,
        /// such as network failures or JSON that does not fit R, become error text holding the full
        /// exception string.
        /// </summary>
        public async Task<ServiceBaseResModel<R>> Get<R>(string uri)
        {
            string endpoint = uri;
            var res = new ServiceBaseResModel<R>();

            try
            {
                HttpResponseMessage response = await client.GetAsync(endpoint);

                if (response.IsSuccessStatusCode)
                {
                    var resp = await response.Content.ReadAsStringAsync();
                    res.model = JsonConvert.DeserializeObject<R>(resp);
                }
                else
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    // Regex.Unescape turns escape sequences in the body into real characters, so
                    // the two characters \n become a newline.
                    res.error = "Get: " + endpoint + ". " + Regex.Unescape(responseContent);

                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        res.status_code = 401;
                    }

                }
            }
            catch (Exception ex)
            {
                res.error = "Get: " + endpoint + ". " + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// Handles the reply the same way as Get, but error texts start with "Add: ".
        /// </summary>
        public async Task<ServiceBaseResModel<R>> Post<R>(object root, string uri)
        {

            string endpoint = uri;

            // Null properties are left out of the body, so an object with A = 1 and B = null is
            // sent as {"A":1}.
            string root_json = JsonConvert.SerializeObject(root, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            var res = new ServiceBaseResModel<R>();
            using (var stringContent = new StringContent(root_json, Encoding.UTF8, "application/json"))
            {

                try
                {
                    HttpResponseMessage response = await client.PostAsync(endpoint, stringContent);
                    if (response.IsSuccessStatusCode)
                    {


                        var resContent = await response.Content.ReadAsStringAsync();
                        res.model = JsonConvert.DeserializeObject<R>(resContent);
                        return res;
                    }
                    else
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();
                        res.error = "Add: " + endpoint + ". " + Regex.Unescape(responseContent);

                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            res.status_code = 401;
                        }

                        return res;
                    }
                }
                catch (Exception ex)
                {
                    res.error = "Add: " + endpoint + ". " + ex.ToString();
                    // Among these methods, only Post also writes the failure to the console.
                    System.Console.WriteLine(res.error);
                    return res;
                }
            }
        }
        /// <summary>
        /// Mirrors Get but sends DELETE, and its error texts keep the "Get: " label.
        /// </summary>
        public async Task<ServiceBaseResModel<R>> Delete<R>(string uri)
        {
            string endpoint = uri;
            var res = new ServiceBaseResModel<R>();

            try
            {
                HttpResponseMessage response = await client.DeleteAsync(endpoint);

                if (response.IsSuccessStatusCode)
                {
                    var resp = await response.Content.ReadAsStringAsync();
                    res.model = JsonConvert.DeserializeObject<R>(resp);
                }
                else
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    res.error = "Get: " + endpoint + ". " + Regex.Unescape(responseContent);

                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        res.status_code = 401;
                    }

                }
            }
            catch (Exception ex)
            {
                res.error = "Get: " + endpoint + ". " + ex.ToString();
            }
            return res;
        }

        /// <summary>
        /// Posts one multipart form. Each file becomes a part named "file" with its original file
        /// name. Each parameters entry becomes a text part named by its key, so {"UserId": "7"}
        /// gives a part UserId holding 7. The reply is handled as in Get.
        /// </summary>
        public async Task<ServiceBaseResModel<R>> UploadFile<R>(List<IFormFile> files, Dictionary<string, string> parameters, string uri)
        {
            string endpoint = uri;
            var res = new ServiceBaseResModel<R>();
            // The parts are built before the try, so an exception while opening a file stream
            // reaches the caller instead of becoming error text.
            using (var content = new MultipartFormDataContent())
            {
                foreach (var file in files)
                {
                    content.Add(new StreamContent(file.OpenReadStream()), "file", file.FileName);
                }
                foreach (var pp in parameters)
                {
                    var stringContent = new StringContent(pp.Value);
                    content.Add(stringContent, pp.Key);
                }

                try
                {
                    HttpResponseMessage response = await client.PostAsync(endpoint, content);

                    if (response.IsSuccessStatusCode)
                    {
                        var resp = await response.Content.ReadAsStringAsync();
                        res.model = JsonConvert.DeserializeObject<R>(resp);

                    }
                    else
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();
                        res.error = "Get: " + endpoint + ". " + Regex.Unescape(responseContent);

                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            res.status_code = 401;
                        }

                    }
                }
                catch (Exception ex)
                {
                    res.error = "Get: " + endpoint + ". " + ex.ToString();
                }
                return res;
            }
        }

    }
}
