/*
 * Lists the user, address, gallery and account operations that callers reach through this
 * contract; UserService carries each one out as a single HTTP request. Every operation returns the
 * server reply wrapped in ServiceBaseResModel, and its type argument sets which body type is read
 * back.
 */
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.auth;
using BookingApp.Common.Entities.ResModels.user;
using BookingWebApp.Common.Entities.ReqModels.User;
using BookingWebApp.Common.Entities.ResModels.Document;
using Microsoft.AspNetCore.Http;

namespace BookingApp.Services.Contracts
{
    public interface IUserService
    {
        /// <summary>
        /// Register and Login take the same request model; only Login and UpdateProfile read back a
        /// LoginResModel.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> Register(AuthenticationReqModel req);
        Task<ServiceBaseResModel<LoginResModel>> Login(AuthenticationReqModel req);
        Task<ServiceBaseResModel<LoginResModel>> UpdateProfile(UpdateProfileReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> changePassword(ChangePasswordReqModel req);
        /// <summary>
        /// AddGallery and SaveLogo take the same model, which carries a file together with form
        /// fields.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> AddGallery(VerifyMerchantReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> delMchGallery(int Id);
        Task<ServiceBaseResModel<GetMerchantGalleryResModel>> getMchGallery(int id);
        Task<ServiceBaseResModel<BaseResponseModel>> createAddress(AddressViewModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateAddress(AddressViewModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> delAddress(int AddressId);
        Task<ServiceBaseResModel<GetAddressResModel>> getAddressResModel(int userId);
        Task<ServiceBaseResModel<GetAddressResModel>> getUserAddress(int id);
        Task<ServiceBaseResModel<BaseResponseModel>> SaveLogo(VerifyMerchantReqModel req);
        /// <summary>
        /// These three lookups take one GetUserReqModel and return GetUserResModel, so list filters
        /// travel in the request body rather than the path.
        /// </summary>
        Task<ServiceBaseResModel<GetUserResModel>> getUsers(GetUserReqModel req);
        Task<ServiceBaseResModel<GetUserResModel>> getUsersByCreatedId(GetUserReqModel req);
        Task<ServiceBaseResModel<GetUserResModel>> getMerchantsByFranchiseId(GetUserReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> UpdateUserActiveStatus(UpdateUserStatusReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> DeleteUser(int user_id);
        Task<ServiceBaseResModel<GetUserResModel>> getUserById(int user_id);
        /// <summary>
        /// The three create calls share CreateUserReqModel and differ only in the endpoint
        /// UserService sends them to.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> CreateFranchise(CreateUserReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> CreateStaff(CreateUserReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> CreateMerchant(CreateUserReqModel req);
    }
}
