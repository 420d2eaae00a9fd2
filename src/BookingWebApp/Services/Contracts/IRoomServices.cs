/*
 * Declares the asynchronous contract the web app uses for rooms. It covers creating a room and
 * editing its basic info, capacity, beds, policy, address and status. It also covers managing the
 * room's facilities, nearby places and gallery, and listing rooms by owner or for franchise
 * verification. Every member returns a Task of ServiceBaseResModel, so callers await the call and
 * then read the wrapped payload. Write calls carry BaseResponseModel, while reads carry a
 * room-specific result model. The interface itself imposes no call order.
 */
using BookingApp.Common.Entities.ReqModels;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.user;
using BookingApp.Common.Models.Dtos.Room;
using BookingWebApp.Common.Entities.ReqModels.room;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ReqModels.User;
using BookingWebApp.Common.Entities.ResModels.Room;
using Room.Common.Models.ReqModel;
using System.Reflection.Metadata;
using System.Threading.Tasks;

namespace BookingWebApp.Services.Contracts
{
    public interface IRoomServices
    {
        /// <summary>
        /// The request type is spelled with its full namespace,
        /// BookingApp.Common.Models.ReqModels.Room, which none of the using directives above
        /// imports.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> CreateRoom(BookingApp.Common.Models.ReqModels.Room.CreateRoomBasicReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> delFacility(int facilityId);
        Task<ServiceBaseResModel<GetRoomsResModel>> getRoomForFranchiseVerfication(GetRoomsReqModel req);
        Task<ServiceBaseResModel<GetRoomDetailResModel>> getRoomByRoomId(int roomId);
        Task<ServiceBaseResModel<GetRoomFacilitiesResModel>> getRoomFacilities(int roomId);
        /// <summary>
        /// Needs both a room id and a category id, while the matching add call below takes a single
        /// request model instead.
        /// </summary>
        Task<ServiceBaseResModel<GetRoomRemainingFacilitiesResModel>> getRoomRemainingFacilitiesByCat(int roomId, int catId);
        Task<ServiceBaseResModel<BaseResponseModel>> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateRoomAddress(int roomId, int addressId);
        Task<ServiceBaseResModel<GetRoomsResModel>> getRoomByOwner(GetRoomsReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> delRoom(int roomId);
        Task<ServiceBaseResModel<BaseResponseModel>> createRoomNearbyPlace(RoomNearbyPlaceViewModel req);
        Task<ServiceBaseResModel<GetRoomNearbyPlacesResModel>> getRoomNearbyPlaces(int roomId);
        Task<ServiceBaseResModel<BaseResponseModel>> delRoomNearbyPlace(int nearbyId);
        Task<ServiceBaseResModel<BaseResponseModel>> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateRoomCapacity(RoomCapacityViewModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateRoomBedAndBath(RoomBedViewModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateRoomPolicy(RoomPolicyUpdateReqModel req);
        /// <summary>
        /// Carries two separate flags, status and isActived, so a caller must supply both;
        /// updateVehicleStatus in the vehicle contract has the same shape.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> updateRoomStatus(int roomId, bool status, bool isActived);
        /// <summary>
        /// Gallery uploads take VerifyMerchantReqModel rather than a room-specific request, the
        /// same type the vehicle contract uses for gallery and inspection images.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> AddRoomGallery(VerifyMerchantReqModel req);
        /// <summary>
        /// Unlike delVehicleGallery, this takes a user id alongside the entry id, so callers must
        /// pass both.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> delRoomGallery(int Id, int user_id);
        Task<ServiceBaseResModel<GetMerchantGalleryResModel>> getRoomGallery(int room_id);
    }
}
