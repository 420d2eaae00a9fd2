/*
 * Defines data shapes for the BookingApp side: a sign-up or login request, a location tree,
 * address, user and file DTOs, relative route strings, shared constants and caches, and response
 * envelopes. The list and login responses all derive from BaseResponseModel, which carries a
 * status, two messages and a status code. Each of them adds a typed data member: a list, or a
 * single user for login, with page fields on the user list. ServiceBaseResModel is a separate
 * generic envelope that turns itself into JSON. The static lists and area on Const are one copy
 * per process, shared by every caller.
 */
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.Dtos.User;

namespace BookingApp.Common.Entities.ReqModels.auth
{
    /// <summary>
    /// Every member is a non-nullable string or an int with no initializer, so an unset string
    /// stays null and UserType reads 0.
    /// </summary>
    public class AuthenticationReqModel
    {
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Plain int; the Const.Roles values come out through a cast, e.g.
        /// (int)Const.Roles.Merchant is 1002, and 0 is the default when nothing sets it.
        /// </summary>
        public int UserType { get; set; }
    }
}

namespace BookingApp.Common.Entities.Dtos.Utils
{
    /// <summary>
    /// One level of the location tree. CountryViewModel.Provinces holds ProvinceViewModel items,
    /// whose Divisions list holds this type, whose Cities list holds CityViewModel. Every list is
    /// nullable, so code walking the tree must check each level for null.
    /// </summary>
    public class AreaViewModel
    {
        public int DivId { get; set; }
        public int ProvinceId { get; set; }
        public string? Name { get; set; }
        public List<CityViewModel>? Cities { get; set; }
    }
    public class CityViewModel
    {
        public int CityId { get; set; }
        public int DivisionId { get; set; }
        public string? CityName { get; set; }
    }
    public class CountryViewModel
    {
        public int CountryId { get; set; }
        public string? Name { get; set; }
        public string? Flag { get; set; }
        /// <summary>
        /// Lower-case first letter, unlike the members around it. With default Newtonsoft.Json
        /// settings the written JSON key is the property name as spelled, so renaming it changes
        /// the key.
        /// </summary>
        public bool isActive { get; set; }
        public List<ProvinceViewModel>? Provinces { get; set; }
    }
    public class DeliveryTypeViewModel
    {
        public int DeliveryTypeId { get; set; }
        public string DeliveryTypeText { get; set; }
    }
    public class ProvinceViewModel
    {
        public int ProvinceId { get; set; }
        public string? Name { get; set; }
        public int CountryId { get; set; }
        public List<AreaViewModel>? Divisions { get; set; }
    }
}
namespace BookingApp.Common.Entities.Dtos.User
{
    /// <summary>
    /// Each location level (country, province, division, city) has an id and a name side by side.
    /// Lat and Lng are nullable decimals, so an address without a position keeps both null.
    /// </summary>
    public class AddressViewModel
    {
        public int AddressId { get; set; }
        public int UserId { get; set; }
        public int CountryId { get; set; }
        public string? CountryName { get; set; }
        /// <summary>
        /// Spelled ProviceId while ProvinceName is spelled out; code and any JSON keyed on it must
        /// use this exact spelling.
        /// </summary>
        public int ProviceId { get; set; }
        public string? ProvinceName { get; set; }
        public int DivId { get; set; }
        public string? DivName { get; set; }
        public int CityId { get; set; }
        public string? CityName { get; set; }
        public string? ZipCode { get; set; }
        public string? NearestLandmark { get; set; }
        public decimal? Lat { get; set; }
        public decimal? Lng { get; set; }
        public string AddressTitle { get; set; }
        public string AdressDetail { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
    }
    /// <summary>
    /// Mixes PascalCase and snake_case members. Under default Newtonsoft.Json settings each key is
    /// written as named, e.g. is_verfied or v_dtm, so renaming any member changes the JSON shape.
    /// </summary>
    public class UserViewModel
    {
        public int UserId { get; set; }
        public string? Name { get; set; }
        public string? AccessToken { get; set; }
        public string? MediaBaseurl { get; set; }
        public bool? IsEmailVerified { get; set; }
        public DateTime? LastEmailVerifiedAt { get; set; }
        public string? Email { get; set; }
        public string? CountryCode { get; set; }
        public string? Mobile { get; set; }
        public bool IsMobileVerified { get; set; }
        public DateTime? LastMobileVerAt { get; set; }
        public string? Password { get; set; }
        public int UserType { get; set; }
        public string? Logo { get; set; }
        public string? Gender { get; set; }
        public DateTime? Dob { get; set; }
        /// <summary>
        /// Country, Province, Division and City are nullable ints, so null (no value) and 0 (a
        /// value) are distinct.
        /// </summary>
        public int? Country { get; set; }
        public int? Province { get; set; }
        public int? Division { get; set; }
        public int? City { get; set; }
        /// <summary>
        /// Three separate flags rather than one state; nothing in the type stops IsActive and
        /// IsDeleted from both being true.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsDeactivated { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public DateTime? LastActAt { get; set; }
        public int CreatedBy { get; set; }
        public string? BussinessName { get; set; }
        public string? BussinessType { get; set; }
        public string? BussinessDetail { get; set; }
        public string Website { get; set; }
        public string Facebook { get; set; }
        public string Instagram { get; set; }
        public string Whatsapp { get; set; }
        public bool is_verfied { get; set; }
        public int verified_by { get; set; }
        public string verfied_doc { get; set; }
        public string v_doc_type { get; set; }
        public DateTime? v_dtm { get; set; }
        /// <summary>
        /// A whole-number int, so a value like 12.5 cannot be held; CreateUserReqModel carries
        /// RoomBookingPercentage as int?.
        /// </summary>
        public int RoomBookingPercentage { get; set; }
        public int TotalRooms { get; set; }
        /// <summary>
        /// Non-nullable, so a missing parent reads 0; CreateUserReqModel has a ParentId counterpart
        /// typed int?.
        /// </summary>
        public int parent_id { get; set; }
        public string? CreatedByName { get; set; }
    }
}
namespace BookingApp.Common.Entities.Dtos.file
{
    /// <summary>
    /// Caption and Thumbnail are optional; FileType and Filepath are not marked nullable.
    /// </summary>
    public class FileViewModel
    {
        public int Id { get; set; }
        public string FileType { get; set; }
        public string Filepath { get; set; }
        public string? Caption { get; set; }
        public string? Thumbnail { get; set; }
    }
}
namespace BookingApp.Common.Const
{
    /// <summary>
    /// Route strings with no leading slash, so joining Const.BaseUrl, which ends in a slash, to one
    /// of them gives exactly one slash, e.g. BaseUrl + Login. The fields are static readonly rather
    /// than const, so code in other assemblies reads the current value at run time without being
    /// rebuilt.
    /// </summary>
    public static class APIs
    {
        public static readonly string Register = "api/Pub/Register";
        public static readonly string Login = "api/Pub/Login";
        public static readonly string createRoom = "api/Room/CreateRoom";
        public static readonly string createRoomNearbyPlace = "api/Room/createRoomNearbyPlace";
        public static readonly string getRoomByOwner = "api/Room/getRoomByOwner";
        public static readonly string getRoomByRoomId = "api/Room/getRoomByRoomId";
        public static readonly string getRoomNearbyPlaces = "api/Room/getRoomNearbyPlaces";
        public static readonly string delRoom = "api/Room/delRoom";
        public static readonly string delRoomNearbyPlace = "api/Room/delRoomNearbyPlace";
        public static readonly string getRoomFacilities = "api/Room/getRoomFacilities";
        public static readonly string delRoomFacility = "api/Room/delRoomFacility";
        public static readonly string updateFacilityAdditionalCharges = "api/Room/updateFacilityAdditionalCharges";
        public static readonly string getRoomRemainingFacilitiesByCat = "api/Room/getRoomRemainingFacilitiesByCat";
        public static readonly string AddRoomRemaingFacilitiesByCat = "api/Room/AddRoomRemaingFacilitiesByCat";
        public static readonly string updateRoomAddress = "api/Room/updateRoomAddress";
        public static readonly string updateRoomBasicInfo = "api/Room/updateRoomBasicInfo";
        public static readonly string updateRoomCapacity = "api/Room/updateRoomCapacity";
        public static readonly string updateRoomBedAndBath = "api/Room/updateRoomBedAndBath";
        public static readonly string updateRoomPolicy = "api/Room/updateRoomPolicy";
        public static readonly string AddRoomGallery = "api/Room/AddRoomGallery";
        public static readonly string delRoomGallery = "api/Room/delRoomGallery";
        public static readonly string GetRoomGallery = "api/Room/GetRoomGallery";
        public static readonly string updateRoomStatus = "api/Room/updateRoomStatus";
        public static readonly string getRoomForFranchiseVerfication = "api/Room/getRoomForFranchiseVerfication";
        public static readonly string createVehicle = "api/Vehicle/createVehicle";
        public static readonly string UpdateVehicle = "api/Vehicle/UpdateVehicle";
        public static readonly string getVehicleByVehicleId = "api/Vehicle/getVehicleByVehicleId";
        public static readonly string getVehicleByOwner = "api/Vehicle/getVehicleByOwner";
        public static readonly string getVehiclesForFranchiseVerification = "api/Vehicle/getVehiclesForFranchiseVerification";
        public static readonly string updateVehicleStatus = "api/Vehicle/updateVehicleStatus";
        public static readonly string delVehicle = "api/Vehicle/delVehicle";
        public static readonly string AddVehicleCities = "api/Vehicle/AddVehicleCities";
        public static readonly string DelVehicleCity = "api/Vehicle/DelVehicleCity";
        public static readonly string getVehicleRemainingFacilitiesByCat = "api/Vehicle/getVehicleRemainingFacilitiesByCat";
        public static readonly string AddVehicleRemaingFacilitiesByCat = "api/Vehicle/AddVehicleRemaingFacilitiesByCat";
        public static readonly string delVehicleFacility = "api/Vehicle/delVehicleFacility";
        public static readonly string AddVehicleGallery = "api/Vehicle/AddVehicleGallery";
        public static readonly string delVehicleGallery = "api/Vehicle/delVehicleGallery";
        public static readonly string getVehicleGallery = "api/Vehicle/getVehicleGallery";
        public static readonly string AddVehicleInspection = "api/Vehicle/AddVehicleInspection";
        public static readonly string DelVehicleInspection = "api/Vehicle/DelVehicleInspection";
        public static readonly string AddVehicleInspectionImage = "api/Vehicle/AddVehicleInspectionImage";
        public static readonly string GetVehicleInspectionImage = "api/Vehicle/GetVehicleInspectionImage";
        public static readonly string DelVehicleInspectionImage = "api/Vehicle/DelVehicleInspectionImage";
        /// <summary>
        /// From here on, several field names differ from their route tails: VerifyUser is
        /// VerifyOTP, ResendOTP is SendOtp, SaveLogo is uploadProfImage and DelMchGallery is
        /// delGallery. In the Utils routes, GetProvinces is GetProvince, addUpdateDiv is
        /// addUpdateDivision and addUpdateDeliveryType is UpdateDeliveryTypes. Search by the field
        /// name when tracing a call.
        /// </summary>
        public static readonly string VerifyUser = "api/User/VerifyOTP";
        public static readonly string ResendOTP = "api/User/SendOtp";
        public static readonly string UpdateProfile = "api/User/UpdateProfile";
        public static readonly string UpdateAddress = "api/User/updateAddress";
        public static readonly string SaveLogo = "api/User/uploadProfImage";
        public static readonly string VerifyMerchant = "api/User/VerifyMerchant";
        public static readonly string MarkVerifiedMerchant = "api/User/MarkVerifiedMerchant";
        public static readonly string getMchGallery = "api/User/GetMchGallery";
        public static readonly string GetAddress = "api/User/GetAddress";
        public static readonly string GetUserAddress = "api/User/GetUserAddress";
        public static readonly string AddGallery = "api/User/AddGallery";
        public static readonly string ChangePassword = "api/User/ChangePassword";
        public static readonly string CreateAddress = "api/User/createAddress";
        public static readonly string DelAddress = "api/User/delAddress";
        public static readonly string DelMchGallery = "api/User/delGallery";
        public static readonly string getUsers = "api/User/GetUsers";
        public static readonly string GetUserById = "api/User/GetUserById";
        public static readonly string GetUsersByCreatedId = "api/User/getUsersByCreatedId";
        public static readonly string getMerchantsByFranchiseId = "api/User/getMerchantsByFranchiseId";
        public static readonly string UpdateUserActiveStatus = "api/User/UpdateUserActiveStatus";
        public static readonly string DeleteUser = "api/User/DeleteUser";
        public static readonly string CreateFranchise = "api/User/CreateFranchise";
        public static readonly string CreateStaff = "api/User/CreateStaff";
        public static readonly string CreateMerchant = "api/User/CreateMerchant";
        public static readonly string GetCountries = "api/Utils/GetCountries";
        public static readonly string GetProvinces = "api/Utils/GetProvince";
        public static readonly string GetDivisions = "api/Utils/GetDivisions";
        public static readonly string GetCities = "api/Utils/GetCities";
        public static readonly string getAllCities = "api/Utils/getAllCities";
        public static readonly string addUpdateCity = "api/Utils/addUpdateCity";
        public static readonly string addUpdateDiv = "api/Utils/addUpdateDivision";
        public static readonly string addUpdateCat = "api/Utils/addOrUpdateCat";
        public static readonly string addUpdateSubCat = "api/Utils/addOrUpdateSubCat";
        public static readonly string GetCats = "api/Utils/getCats";
        public static readonly string GetSubCats = "api/Utils/getSubCats";
        public static readonly string GetDeliveryTypes = "api/Utils/getDeliveryTypes";
        public static readonly string addUpdateDeliveryType = "api/Utils/UpdateDeliveryTypes";
        public static readonly string delCity = "api/Utils/delCity";
        public static readonly string delDiv = "api/Utils/delDivision";
        public static readonly string isEmailExist = "api/Utils/IsEmailExist";
        public static readonly string GetBussinessTypes = "api/Utils/GetBussinessTypes";
        public static readonly string getBedTypes = "api/Utils/getBedTypes";
        public static readonly string getRoomTypes = "api/Utils/getRoomTypes";
        public static readonly string GetComplaints = "api/Complaint/GetComplaints";
        public static readonly string CreateComplaint = "api/Complaint/CreateComplaint";
        public static readonly string UpdateComplaintStatus = "api/Complaint/UpdateComplaintStatus";
        public static readonly string getMerchantProducts = "api/ProductMng/getMerchantProducts";
        public static readonly string addProductImages = "api/ProductMng/addProductImages";
        public static readonly string getProductDeliveryCharges = "api/ProductMng/getProductDeliveryCharges";
        public static readonly string getProductImages = "api/ProductMng/getProductImages";
        public static readonly string AddUpdateProduct = "api/ProductMng/AddUpdateProduct";
        public static readonly string AddUpdateDeliverycharges = "api/ProductMng/AddUpdateDeliverycharges";
        public static readonly string deleteDeliveryCharges = "api/ProductMng/deleteDeliveryCharges";
        public static readonly string DeleteProduct = "api/ProductMng/DeleteProduct";
        public static readonly string deleteProductImage = "api/ProductMng/deleteProductImage";
        public static readonly string getProductPromo = "api/ProductMng/getProductPromo";
        public static readonly string applyProductPromo = "api/ProductMng/applyProductPromo";
        public static readonly string updateProductSale = "api/ProductMng/updateProductSale";
        public static readonly string getProductById = "api/ProductMng/getProductById";
        public static readonly string reviewProduct = "api/ProductMng/reviewProduct";
        public static readonly string getPendingReviewProducts = "api/ProductMng/getPendingReviewProducts";
    }
}
namespace BookingApp.Common.Const
{
    public class Const
    {
        /// <summary>
        /// A const value is compiled into every assembly that reads it, so changing it means
        /// rebuilding those assemblies too. The type gives no unit.
        /// </summary>
        public const int otp_exp_mints = 10;
        public const string support_email = "support@bookingdesk.example";
        /// <summary>
        /// MediaBaseUrl and BaseUrl hold the same string, and both end in a slash. Because they are
        /// separate constants, one can be changed without the other.
        /// </summary>
        public const string MediaBaseUrl = "https://services.bookingdesk.example/";
        public const string BaseUrl = "https://services.bookingdesk.example/";
        /// <summary>
        /// Static auto-properties: one copy per process, shared by all callers, and null until some
        /// code assigns them. There is no locking here, so readers must handle null and concurrent
        /// replacement.
        /// </summary>
        public static List<UserViewModel>? merchants { get; set; }
        public static List<UserViewModel>? customers { get; set; }
        public static List<CityViewModel>? cities { get; set; }
        public static List<AreaViewModel>? areas { get; set; }
        public static List<DeliveryTypeViewModel>? deliveryTypes { get; set; }
        /// <summary>
        /// A single static AreaViewModel, with the same sharing and null rules as the lists above.
        /// </summary>
        public static AreaViewModel? areaVm { get; set; }
        /// <summary>
        /// Entries are upper case with a leading dot, and List.Contains is case-sensitive.
        /// Path.GetExtension on "a.jpg" gives ".jpg", which matches only after ToUpperInvariant
        /// gives ".JPG". Marking the field readonly stops it from being reassigned but not Add or
        /// Remove on the list.
        /// </summary>
        public static readonly List<string> ImageExtensions = new List<string>() { ".JPG", ".JPEG", ".JPE", ".BMP", ".GIF", ".PNG"};
        /// <summary>
        /// Values 0, 1 and 2 follow declaration order. ToString gives the member name as written,
        /// e.g. Folders.logos gives "logos", so renaming a member changes that text.
        /// </summary>
        public enum Folders
        {
            merchants_verfications,
            logos,
            gallery
        }
        /// <summary>
        /// Pending is 0, so default(ComplaintStatus) and an unset int both read as Pending.
        /// </summary>
        public enum ComplaintStatus
        {
            Pending = 0,
            Resolved = 1,
        }
        /// <summary>
        /// Explicit values start at 1001, so 0 or any unlisted int cast to Roles is not a named
        /// member; Enum.IsDefined tells them apart.
        /// </summary>
        public enum Roles
        {
            Admin = 1001,
            Merchant = 1002,
            User = 1003
        }
    }
}

namespace BookingApp.Common.Entities.ResModels
{
    /// <summary>
    /// Status (bool) and status_code (int) are independent members. Message and ExtraMessage are
    /// non-nullable strings with no initializer, so they stay null until set.
    /// </summary>
    public class BaseResponseModel
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public string ExtraMessage { get; set; }
        public int status_code { get; set; }
    }
    /// <summary>
    /// A generic envelope separate from BaseResponseModel: it has no Status bool, and its payload
    /// is typed by R.
    /// </summary>
    public class ServiceBaseResModel<R>
    {

        /// <summary>
        /// On an unconstrained R, R? means nullable only for reference types. For a value type such
        /// as int, model is a plain int and starts at 0.
        /// </summary>
        public R? model { get; set; }
        public string? error { get; set; }
        public string? msg { get; set; }
        public int status_code { get; set; }

        /// <summary>
        /// Assigns the same values the members would have by default; status_code starts at 0.
        /// </summary>
        public ServiceBaseResModel()
        {
            this.model = default(R);
            this.error = null;
            this.msg = null;
            this.status_code = 0;
        }

        /// <summary>
        /// Uses default Newtonsoft.Json settings, so nulls are written and keys keep member names.
        /// For example, new ServiceBaseResModel&lt;int&gt;().ToString() gives
        /// {"model":0,"error":null,"msg":null,"status_code":0}.
        /// </summary>
        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

    }
}
namespace BookingApp.Common.Entities.ResModels.Utils
{
    /// <summary>
    /// Each class below adds one data list to BaseResponseModel. The list types are non-nullable
    /// but have no initializer, so data is null until assigned.
    /// </summary>
    public class GetCitiesResModel : BaseResponseModel
    {
        public List<CityViewModel> data { get; set; }
    }
    public class GetCountriesResModel : BaseResponseModel
    {
        public List<CountryViewModel> data { get; set; }
    }
    public class GetDeliveryTypeResModel : BaseResponseModel
    {
        public List<DeliveryTypeViewModel> data { get; set; }
    }
    public class GetDivisionsResModel : BaseResponseModel
    {
        public List<AreaViewModel> data { get; set; }
    }
    public class GetProvincesResModel : BaseResponseModel
    {
        public List<ProvinceViewModel> data { get; set; }
    }
}
namespace BookingApp.Common.Entities.ResModel.users
{
    /// <summary>
    /// The page fields are plain ints, so an unfilled response reads page 0, size 0 and totalCount
    /// 0.
    /// </summary>
    public class GetUserResModel : BookingApp.Common.Entities.ResModels.BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<BookingApp.Common.Entities.Dtos.User.UserViewModel> data { get; set; }
    }
}

namespace BookingApp.Common.Entities.ResModels.user
{
    /// <summary>
    /// Unlike the lookup responses, data here is marked nullable.
    /// </summary>
    public class GetAddressResModel : BaseResponseModel
    {
        public List<AddressViewModel>? data { get; set; }
    }
    public class GetMerchantGalleryResModel : BaseResponseModel
    {
        public List<BookingApp.Common.Entities.Dtos.file.FileViewModel> data { get; set; }
    }
}
namespace BookingApp.Common.Entities.ResModels.auth
{
    /// <summary>
    /// Login returns one nullable UserViewModel rather than a list.
    /// </summary>
    public class LoginResModel : BaseResponseModel
    {
        public UserViewModel? data { get;set; }
    }
}
