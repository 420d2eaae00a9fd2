/*
 * Defines a business-type list response, a room creation request, a request that links cities to a
 * vehicle, and the room DTOs: facility category, facility, beds, capacity, room-facility link,
 * nearby place and the room itself. CreateRoomBasicReqModel bundles three of those DTOs. The
 * business-type response takes its item type from the BookingWebApp namespace and derives from
 * BaseResponseModel.
 */
using PelmeDex.Common.Entities.ResModel;
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Models.Dtos.Room;
using BookingWebApp.Common.Entities.Dtos.Utils;

namespace BookingApp.Common.Models.ResModels.Utils
{
    public class GetBussinessTypeResModel : BaseResponseModel
    {
        public List<BookingWebApp.Common.Entities.Dtos.Utils.BussinessTypeDataModel>? data { get; set; }
    }
}

namespace BookingApp.Common.Models.ReqModels.Room
{
    /// <summary>
    /// Each of the three parts carries its own RoomId, and nothing here makes them agree.
    /// </summary>
    public class CreateRoomBasicReqModel
    {
        public RoomViewModel RoomBasicInfo { get; set; }
        public RoomCapacityViewModel RoomCapacity { get; set; }
        public RoomBedViewModel RoomBedDetails { get; set; }
    }
}

namespace BookingApp.Common.Models.ReqModels.Vehicle
{
    public class AddVehicleCitiesReqModel
    {
        public int VehicleId { get; set; }
        /// <summary>
        /// Cities is nullable, so a request with no cities may hold null or an empty list.
        /// </summary>
        public List<int>? Cities { get; set; }
    }
}

namespace BookingApp.Common.Models.Dtos.Room
{
    public class FacilityCatViewModel
    {
        public int FacilityTypeId { get; set; }
        public string FacilityType { get; set; }
        public string? TypeIcon { get; set; }
        public bool IsActive { get; set; }
    }
    public class FacilityViewModel{
        public int FacilityId { get; set; }
        public string? Facility { get; set; }
        public string? Icon { get; set; }
        public bool AdditionalCharges { get; set; }
    }
    public class RoomBedViewModel
    {
        public int RoomId { get; set; }
        public int DoubleBed { get; set; }
        public int SingleBed { get; set; }
        public bool ExtraBed { get; set; }
        public bool BabyCot { get; set; }
        public int Washroom { get; set; }
        public string? BedType { get; set; }
    }
    public class RoomCapacityViewModel
    {
        public int RoomId { get; set; }
        public int Adult { get; set; }
        public int Children { get; set; }
        public int Infant { get; set; }
    }
    /// <summary>
    /// Holds the ids together with the nested cat and facility objects, so either form may be
    /// filled. AdditionalCharges exists both here and on FacilityViewModel.
    /// </summary>
    public class RoomFacilityViewModel
    {
        public int Id { get; set; }
        public int RoomId { get; set; }
        public int CatId { get; set; }
        public FacilityCatViewModel cat { get; set; }
        public int FacilityId { get; set; }
        public FacilityViewModel facility { get; set; }
        public bool AdditionalCharges { get; set; }
    }
    public class RoomNearbyPlaceViewModel
    {
        public int NearyId { get; set; }
        public int RoomId { get; set; }
        public string PlaceName { get; set; }
        /// <summary>
        /// Distance is a decimal, and the type gives no unit.
        /// </summary>
        public decimal Distance { get; set; }
    }
    public class RoomViewModel
    {
        // Basic Info
        public int RoomId { get; set; }
        public string? RoomType { get; set; }
        public string? RoomDescription { get; set; }
        public int RoomSize { get; set; }
        /// <summary>
        /// RoomAddress is an int rather than an address; full addresses travel in UserAddress as a
        /// list.
        /// </summary>
        public int RoomAddress { get; set; }
        public List<AddressViewModel>? UserAddress { get; set; }
        public int OwnerId { get; set; }

        // Room Policy
        public string? CheckIn { get; set; }
        public string? CheckOut { get; set; }
        public string? CancelPolicy { get; set; }
        public string? RequiredDoc { get; set; }
        public string? AgeRestriction { get; set; }
        public bool PetsAllowed { get; set; }
        public bool SmokingAllowed { get; set; }
        public bool PartyAllowed { get; set; }
        public bool IsActive { get; set; }
        public bool IsVerified { get; set; }

        // DefaultCols
        public bool IsDeleted { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public int CreatedBy { get; set; }
        public int Franchise { get; set; }
        /// <summary>
        /// A decimal keeps exact decimal digits, so 0.1m + 0.2m is exactly 0.3m.
        /// </summary>
        public decimal PricePerNight { get; set; }

        // Joint Feilds
        public string? OwnerName { get; set; }
        public string? CreatedByName { get; set; }

    }
}
