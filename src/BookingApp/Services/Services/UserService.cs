/*
 * Carries out IUserService by turning each call into one HTTP request through the injected
 * HttpServices and handing back its ServiceBaseResModel unchanged, with no checks or mapping.
 * Calls keyed by one id put it into the query string, most others post their request model as the
 * body, and the gallery and logo calls send a multipart upload. Endpoint paths come from APIs
 * constants, except in testClient. MarkVerifiedMerchant, the string overload of SaveLogo and
 * testClient are not on IUserService, so they can be reached only through the concrete class.
 */
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.auth;
using BookingApp.Services.Contracts;
using BookingWebApp.Common.Entities.ReqModels.User;
using BookingWebApp.Common.Entities.ResModels.Document;
using BookingApp.Common.Entities.ResModel.users;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.AspNetCore.Http;
using BookingApp.Common.Entities.ResModels.user;

namespace BookingApp.Services.Services
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Typed as the concrete HttpServices. IHttpService declares only Get, Post and Delete, so
        /// switching this field to the interface would leave the UploadFile calls below without a
        /// method.
        /// </summary>
        private HttpServices httpServices;

        public UserService(HttpServices httpServices)
        {
            this.httpServices = httpServices;
        }

        public async Task<ServiceBaseResModel<LoginResModel>> Login(AuthenticationReqModel req)
        {
            var request = await httpServices.Post<LoginResModel>(req, APIs.Login);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> Register(AuthenticationReqModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.Register);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> AddGallery(VerifyMerchantReqModel req)
        {
            // Wraps the single file in a list because UploadFile takes a list; req.File goes in as
            // it is, even when null.
            var fileList = new List<IFormFile>() { req.File };

            // Holds the form fields sent alongside the file; UserId is turned into text because
            // the dictionary holds strings only.
            var data = new Dictionary<string, string>();

            data["v_doc_type"] = req.v_doc_type;
            data["UserId"] = req.UserId.ToString();
            
            var request = await httpServices.UploadFile<BaseResponseModel>(fileList, data, APIs.AddGallery);

            return request;
        }
        /// <summary>
        /// The gallery id travels under the key galleryId, so an Id of 7 gives APIs.DelMchGallery
        /// followed by ?galleryId=7. Each delete here uses its own key name, which is sent exactly
        /// as written.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> delMchGallery(int Id)
        {
            var request = await httpServices.Delete<BaseResponseModel>($"{APIs.DelMchGallery}?galleryId={Id}");

            return request;
        }

        /// <summary>
        /// Builds the same file list and form fields as AddGallery and differs only in the
        /// endpoint.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> SaveLogo(VerifyMerchantReqModel req)
        {
            var fileList = new List<IFormFile>() { req.File };

            var data = new Dictionary<string, string>();

            data["v_doc_type"] = req.v_doc_type;
            data["UserId"] = req.UserId.ToString();

            var request = await httpServices.UploadFile<BaseResponseModel>(fileList, data, APIs.SaveLogo);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> changePassword(ChangePasswordReqModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.ChangePassword);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> createAddress(AddressViewModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.CreateAddress);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> delAddress(int AddressId)
        {
            var request = await httpServices.Delete<BaseResponseModel>($"{APIs.DelAddress}?AddressId={AddressId}");

            return request;
        }

        /// <summary>
        /// Sends userId under the key id to the GetAddress endpoint; getUserAddress uses the same
        /// key with a different endpoint.
        /// </summary>
        public async Task<ServiceBaseResModel<GetAddressResModel>> getAddressResModel(int userId)
        {
            var request = await httpServices.Get<GetAddressResModel>($"{APIs.GetAddress}?id={userId}");

            return request;
        }
        public async Task<ServiceBaseResModel<GetMerchantGalleryResModel>> getMchGallery(int id)
        {
            var request = await httpServices.Get<GetMerchantGalleryResModel>($"{APIs.getMchGallery}?id={id}");

            return request;
        }

        /// <summary>
        /// Not part of IUserService; it asks for verification through a GET with merchant_id in the
        /// query.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> MarkVerifiedMerchant(int merchant_id)
        {
            var request = await httpServices.Get<BaseResponseModel>($"{APIs.MarkVerifiedMerchant}?merchant_id={merchant_id}");

            return request;
        }

        /// <summary>
        /// This overload of SaveLogo posts the path string as the body to the same endpoint as the
        /// upload version, with no file attached. It is not on IUserService.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> SaveLogo(string docPath)
        {
            var request = await httpServices.Post<BaseResponseModel>(docPath, APIs.SaveLogo);

            return request;
        }

        /// <summary>
        /// Uses a literal path rather than an APIs constant and reads the reply as UserViewModel.
        /// </summary>
        public async Task<ServiceBaseResModel<UserViewModel>> testClient()
        {
            var request = await httpServices.Get<UserViewModel>($"api/Utils/GetCountries");

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> updateAddress(AddressViewModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.UpdateAddress);

            return request;
        }

        public async Task<ServiceBaseResModel<LoginResModel>> UpdateProfile(UpdateProfileReqModel req)
        {
            var request = await httpServices.Post<LoginResModel>(req, APIs.UpdateProfile);

            return request;
        }

        /// <summary>
        /// Posts the filter model as the body rather than putting it in the query, as
        /// getUsersByCreatedId and getMerchantsByFranchiseId also do.
        /// </summary>
        public async Task<ServiceBaseResModel<GetUserResModel>> getUsers(GetUserReqModel req)
        {
            var request = await httpServices.Post<GetUserResModel>(req, APIs.getUsers);

            return request;
        }
        public async Task<ServiceBaseResModel<GetUserResModel>> getUsersByCreatedId(GetUserReqModel req)
        {
            var request = await httpServices.Post<GetUserResModel>(req, APIs.GetUsersByCreatedId);

            return request;
        }

        public async Task<ServiceBaseResModel<GetAddressResModel>> getUserAddress(int id)
        {
            var request = await httpServices.Get<GetAddressResModel>($"{APIs.GetUserAddress}?id={id}");

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> UpdateUserActiveStatus(UpdateUserStatusReqModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.UpdateUserActiveStatus);

            return request;
        }

        /// <summary>
        /// For example, a user_id of 12 gives APIs.DeleteUser followed by ?user_id=12. An int needs
        /// no escaping, unlike the email in UtilsService.IsEmailExist.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> DeleteUser(int user_id)
        {
            var request = await httpServices.Delete<BaseResponseModel>($"{APIs.DeleteUser}?user_id={user_id}");

            return request;
        }

        public async Task<ServiceBaseResModel<GetUserResModel>> getUserById(int user_id)
        {
            var request = await httpServices.Get<GetUserResModel>($"{APIs.GetUserById}?user_id={user_id}");

            return request;
        }

        /// <summary>
        /// The three create methods send the same model type and differ only in the endpoint
        /// constant.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> CreateFranchise(CreateUserReqModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.CreateFranchise);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> CreateStaff(CreateUserReqModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.CreateStaff);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> CreateMerchant(CreateUserReqModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.CreateMerchant);

            return request;
        }

        public async Task<ServiceBaseResModel<GetUserResModel>> getMerchantsByFranchiseId(GetUserReqModel req)
        {
            var request = await httpServices.Post<GetUserResModel>(req, APIs.getMerchantsByFranchiseId);

            return request;
        }
    }
}
