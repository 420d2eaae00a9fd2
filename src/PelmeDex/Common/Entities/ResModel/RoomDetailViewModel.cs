/*
 * Defines request and response shapes for rooms, users, vehicles and lookup lists.
 * PageBaseReqModel gives pageNo and pageSize to the user and room list requests. The paged
 * responses return those two fields plus totalCount next to their data.
 * CategoryWithFacilitiesViewModel groups facilities under a category and is used by room facility
 * responses, room details and vehicles. RoomDetailViewModel gathers a room's basic info, capacity,
 * beds, facilities, nearby places and gallery in one object, and the ASP.NET Core using brings in
 * IFormFile for the verification upload request.
 */
using PelmeDex.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModels;
using BookingWebApp.Common.Entities.Dtos.Room;
using BookingWebApp.Common.Entities.Dtos.Utils;
using BookingWebApp.Common.Entities.ResModels.Room;
using Microsoft.AspNetCore.Http;

namespace PelmeDex.Common.Entities.ResModel
{
    /// <summary>
    /// Base for paged list requests; both fields read 0 when a caller sets neither.
    /// </summary>
    public class PageBaseReqModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
    }
}

namespace BookingWebApp.Common.Entities.ResModels.Utils
{
    /// <summary>
    /// Lookup responses; each adds a nullable data list to BaseResponseModel.
    /// </summary>
    public class GetBedTypesResModel : BaseResponseModel
    {
        public List<BedTypeViewModel>? data { get; set; }
    }
    public class GetRoomTypesResModel : BaseResponseModel
    {
        public List<RoomTypeViewModel>? data { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.ResModels.Room
{
    /// <summary>
    /// data holds a list of RoomDetailViewModel, so callers must handle both null and empty.
    /// </summary>
    public class GetRoomDetailResModel : BaseResponseModel
    {
        public List<RoomDetailViewModel>? data { get; set; }
    }
    public class GetRoomFacilitiesResModel : BaseResponseModel
    {
        public List<CategoryWithFacilitiesViewModel>? data { get; set; }
    }
    /// <summary>
    /// Has both CatId and a nullable FacilityTypeId. Facilities lists the FacilityViewModel items
    /// under this category.
    /// </summary>
    public class CategoryWithFacilitiesViewModel
    {
        public int CatId { get; set; }
        public int? FacilityTypeId { get; set; }
        public string? FacilityType { get; set; }
        public string? TypeIcon { get; set; }
        public bool IsActive { get; set; }

        public List<BookingApp.Common.Models.Dtos.Room.FacilityViewModel>? Facilities { get; set; }
    }
    /// <summary>
    /// Uses the same paging shape as GetRoomsResModel and GetUserResModel, with a nullable data
    /// list.
    /// </summary>
    public class GetRoomNearbyPlacesResModel : BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<BookingApp.Common.Models.Dtos.Room.RoomNearbyPlaceViewModel>? data { get; set; }
    }
    public class GetRoomRemainingFacilitiesResModel : BaseResponseModel
    {
        public List<BookingApp.Common.Models.Dtos.Room.FacilityViewModel>? data { get; set; }
    }
    public class GetRoomsResModel : BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<BookingApp.Common.Models.Dtos.Room.RoomViewModel>? data { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.ReqModels.User
{
    /// <summary>
    /// Every member except UserType is nullable, so any of them can be left out. UserType is a
    /// plain int and reads 0 when unset.
    /// </summary>
    public class CreateUserReqModel
    {
        public string? Name { get; set; }
        public string? Email { get; set; }
        public string? CountryCode { get; set; }
        public string? Mobile { get; set; }
        public string? Password { get; set; }
        public int UserType { get; set; }
        public int? Country { get; set; }
        public int? Province { get; set; }
        public int? Division { get; set; }
        public int? City { get; set; }
        public string? BussinessName { get; set; }
        public string? BussinessType { get; set; }
        public string? BussinessDetail { get; set; }
        /// <summary>
        /// Nullable here, while UserViewModel.RoomBookingPercentage is a plain int, so copying
        /// across needs a value for null, e.g. ?? 0.
        /// </summary>
        public int? RoomBookingPercentage { get; set; }
        public int? ParentId { get; set; }
    }
    /// <summary>
    /// Adds filters to paging. IsActive is a plain bool, so the request cannot say "either", and an
    /// unset one reads false.
    /// </summary>
    public class GetUserReqModel : PageBaseReqModel
    {
        public int ActionType { get; set; }
        public int UserType { get; set; }
        public bool IsActive { get; set; }

        public int createdBy { get; set; }
    }
    /// <summary>
    /// Every profile member is nullable, so each can be left null; UserId travels in the same body.
    /// </summary>
    public class UpdateProfileReqModel
    {
        public string? Name { get; set; }
        public string? Gender { get; set; }
        public int? Country { get; set; }
        public int? Province { get; set; }
        public int? Division { get; set; }
        public int? City { get; set; }
        public string? BussinessName { get; set; }
        public string? BussinessType { get; set; }
        public string? BussinessDetail { get; set; }
        public string? Website { get; set; }
        public string? Facebook { get; set; }
        public string? Instagram { get; set; }
        public string? Whatsapp { get; set; }
        public int UserId { get; set; }
    }
    public class UpdateUserStatusReqModel
    {
        public int user_id { get; set; }
        public bool is_active { get; set; }
    }
    /// <summary>
    /// ASP.NET Core binds IFormFile from multipart form data, not from a JSON body, so this model
    /// has to arrive as a form. It carries both UserId and VehicleId.
    /// </summary>
    public class VerifyMerchantReqModel
    {
        public string v_doc_type { get; set; }
        public IFormFile File { get; set; }
        public int UserId { get; set; }
        public int VehicleId { get; set; }
    }
    public class ChangePasswordReqModel
    {
        public int UserId { get; set; }
        public string? OldPassword { get; set; }
        public string? NewPassword { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.ReqModels.Room
{
    /// <summary>
    /// Facilities holds facility ids to add to one room under one CatId; the list may be null or
    /// empty.
    /// </summary>
    public class AddRemainingRoomFacByCat
    {
        public List<int>? Facilities { get; set; }
        public int RoomId { get; set; }
        public int CatId { get; set; }
    }
    /// <summary>
    /// The vehicle counterpart of AddRemainingRoomFacByCat, with VehicleId in place of RoomId.
    /// </summary>
    public class AddRemainingVehicleFacByCat
    {
        public List<int>? Facilities { get; set; }
        public int VehicleId { get; set; }
        public int CatId { get; set; }
    }
    /// <summary>
    /// Like GetUserReqModel, but with ownedBy where that one has createdBy.
    /// </summary>
    public class GetRoomsReqModel : PageBaseReqModel
    {
        public int ActionType { get; set; }
        public int UserType { get; set; }
        public bool IsActive { get; set; }

        public int ownedBy { get; set; }
    }
    /// <summary>
    /// Its members are a subset of RoomViewModel's, including PricePerNight.
    /// </summary>
    public class RoomBasicInfoUpdateReqModel
    {
        public int RoomId { get; set; }
        public string? RoomType { get; set; }
        public string? RoomDescription { get; set; }
        public int RoomSize { get; set; }
        public decimal PricePerNight { get; set; }
    }
    public class RoomPolicyUpdateReqModel
    {
        public int RoomId { get; set; }
        public string? CheckIn { get; set; }
        public string? CheckOut { get; set; }
        public string? CancelPolicy { get; set; }
        public string? RequiredDoc { get; set; }
        public string? AgeRestriction { get; set; }
        public bool PetsAllowed { get; set; }
        public bool SmokingAllowed { get; set; }
        public bool PartyAllowed { get; set; }
    }
    /// <summary>
    /// Keyed by FacilityId alone, with no room or vehicle id.
    /// </summary>
    public class UpdateFacChargesReqModel
    {
        public int FacilityId { get; set; }
        public bool AdditionalCharges { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.Dtos.Utils
{
    public class BedTypeViewModel
    {
        public int BedTypeId { get; set; }
        public string? Title { get; set; }
        public bool IsActive { get; set; }
    }
    /// <summary>
    /// Every member is nullable, including the id and the flags, so each can be absent.
    /// </summary>
    public class BussinessTypeDataModel
    {
        public int? BusinessTypeId { get; set; }
        public string? BusinessType { get; set; }
        public string? BusinessDetails { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
    }
    public class RoomTypeViewModel
    {
        public int RoomTypeId { get; set; }
        public string? RoomType { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public string? Icon { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.Dtos.Room
{
    /// <summary>
    /// The members are non-nullable but have no initializer, so each is null until filled.
    /// RoomFacilities uses the category-grouped shape, not RoomFacilityViewModel.
    /// </summary>
    public class RoomDetailViewModel
    {
        public BookingApp.Common.Models.Dtos.Room.RoomViewModel RoomBasicInfo { get; set; }
        public BookingApp.Common.Models.Dtos.Room.RoomCapacityViewModel RoomCapacity { get; set; }
        public BookingApp.Common.Models.Dtos.Room.RoomBedViewModel RoomBedDetails { get; set; }
        public List<CategoryWithFacilitiesViewModel> RoomFacilities { get; set; }
        public List<BookingApp.Common.Models.Dtos.Room.RoomNearbyPlaceViewModel> RoomNearbyPlaces { get; set; }
        public List<BookingApp.Common.Entities.Dtos.file.FileViewModel> RoomGalleries { get; set; }
        /// <summary>
        /// A plain string carried beside RoomGalleries; UserViewModel has a member with the same
        /// name.
        /// </summary>
        public string MediaBaseurl { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.ResModels.Vehicle
{
    public class GetVehiclesResModel : BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<BookingWebApp.Common.Entities.Dtos.Vehicle.VehicleDataModel>? data { get; set; }
    }
    public class GetVehicleGalleryResModel : BaseResponseModel
    {
        public List<BookingApp.Common.Entities.Dtos.file.FileViewModel>? data { get; set; }
    }
    public class GetVehicleInspectionImagesResModel : BaseResponseModel
    {
        public List<BookingApp.Common.Entities.Dtos.file.FileViewModel>? data { get; set; }
    }
}
namespace BookingWebApp.Common.Entities.Dtos.Vehicle
{
    /// <summary>
    /// Cities, Facilities and Inspections are filled by the reads only.
    /// </summary>
    public class VehicleDataModel
    {
        public int VehicleId { get; set; }
        public int OwnerId { get; set; }
        public string? VehicleType { get; set; }
        public string? Description { get; set; }
        public decimal PricePerDay { get; set; }
        public int Franchise { get; set; }
        public bool IsActive { get; set; }
        public bool IsVerified { get; set; }
        public int CreatedBy { get; set; }
        public List<VehicleCityViewModel>? Cities { get; set; }
        public List<CategoryWithFacilitiesViewModel>? Facilities { get; set; }
        public List<VehicleInspectionDataModel>? Inspections { get; set; }
    }
    /// <summary>
    /// Id is the link's id, the one DelVehicleCity takes.
    /// </summary>
    public class VehicleCityViewModel
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }
        public int CityId { get; set; }
        public string? CityName { get; set; }
    }
    public class VehicleInspectionDataModel
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset InspectionDate reads DateTime.MinValue.
        /// </summary>
        public DateTime InspectionDate { get; set; }
        public string? Remarks { get; set; }
    }
}
// Namespaces that the services import; no type lives in them.
namespace BookingWebApp.Common.Entities.ResModels.Document { }
namespace BookingWebApp.Common.Entities.ReqModels.room { }
namespace Room.Common.Models.ReqModel { }
