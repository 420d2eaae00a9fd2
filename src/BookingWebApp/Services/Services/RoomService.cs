/*
 * Forwards room operations to the booking API through the injected HttpServices. Every call
 * therefore carries the Bearer token that instance captured, and its ServiceBaseResModel comes
 * back unchanged, errors included. Each method only chooses an APIs path, the HTTP verb and how
 * its arguments travel. Ids go as query parameters, request models as JSON bodies, and gallery
 * images as multipart form data.
 */
using BookingApp.Common.Entities.ResModels;
using BookingApp.Services.Contracts;

using BookingApp.Common.Models.ReqModels.Room;


using BookingWebApp.Common.Entities;
using BookingWebApp.Services.Contracts;
using BookingApp.Common.Const;
using BookingApp.Common.Models.Dtos.Room;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ReqModels.User;
using BookingApp.Common.Entities.ResModels.user;
using BookingWebApp.Common.Entities.ResModels.Room;
using BookingApp.Services.Services;
using Microsoft.AspNetCore.Http;


namespace BookingWebApp.Services.Services
{
    public class RoomService : IRoomServices
    {
        /// <summary>
        /// This class adds no error handling of its own, so callers read error and status_code from
        /// each returned result.
        /// </summary>
        private HttpServices httpServices;

        public RoomService(HttpServices httpServices)
        {
            this.httpServices = httpServices;
        }

        /// <summary>
        /// The room id travels under the query key "id", so room 12 gives "?id=12" after the
        /// gallery path.
        /// </summary>
        public async Task<ServiceBaseResModel<GetMerchantGalleryResModel>> getRoomGallery(int room_id)
        {
            return await httpServices.Get<GetMerchantGalleryResModel>(APIs.GetRoomGallery + "?" + "id=" + room_id);
        }

        /// <summary>
        /// Wraps the single req.File into the one-entry file list that UploadFile expects, and
        /// sends v_doc_type and UserId as form fields. Unlike the vehicle uploads, no VehicleId
        /// field is added.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> AddRoomGallery(VerifyMerchantReqModel req)
        {
            var files = new List<IFormFile>
         {
             req.File

         };
            var data = new Dictionary<string, string>();
            data["v_doc_type"] = req.v_doc_type;
            // Form fields are strings, so the numeric id is converted with ToString; 7 becomes
            // "7".
            data["UserId"] = req.UserId.ToString();
            return await httpServices.UploadFile<BaseResponseModel>(files, data, APIs.AddRoomGallery);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.AddRoomRemaingFacilitiesByCat);

        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> CreateRoom(CreateRoomBasicReqModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.createRoom);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> createRoomNearbyPlace(RoomNearbyPlaceViewModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.createRoomNearbyPlace);
        }
        /// <summary>
        /// Room deletions use the HTTP DELETE verb with the id in the query string.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> delFacility(int facilityId)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.delRoomFacility + "?" + "facilityId=" + facilityId);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> delRoom(int roomId)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.delRoom + "?" + "roomId=" + roomId);
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> delRoomGallery(int Id, int user_id)
        {

            return await httpServices.Delete<BaseResponseModel>(APIs.delRoomGallery + "?" + "galleryId=" + Id);
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> delRoomNearbyPlace(int nearbyId)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.delRoomNearbyPlace + "?" + "nearbyId=" + nearbyId);
        }
        /// <summary>
        /// This read sends its request model as a JSON POST body rather than as query parameters;
        /// getRoomForFranchiseVerfication does the same with the same model type.
        /// </summary>
        public async Task<ServiceBaseResModel<GetRoomsResModel>> getRoomByOwner(GetRoomsReqModel req)
        {
            return await httpServices.Post<GetRoomsResModel>(req, APIs.getRoomByOwner);
        }
        public async Task<ServiceBaseResModel<GetRoomDetailResModel>> getRoomByRoomId(int roomId)
        {
            return await httpServices.Get<GetRoomDetailResModel>(APIs.getRoomByRoomId + "?" + "roomId=" + roomId);
        }
        public async Task<ServiceBaseResModel<GetRoomFacilitiesResModel>> getRoomFacilities(int roomId)
        {
            return await httpServices.Get<GetRoomFacilitiesResModel>(APIs.getRoomFacilities + "?" + "roomId=" + roomId);
        }
        public async Task<ServiceBaseResModel<GetRoomsResModel>> getRoomForFranchiseVerfication(GetRoomsReqModel req)
        {
            return await httpServices.Post<GetRoomsResModel>(req, APIs.getRoomForFranchiseVerfication);
        }
        public async Task<ServiceBaseResModel<GetRoomNearbyPlacesResModel>> getRoomNearbyPlaces(int roomId)
        {
            return await httpServices.Get<GetRoomNearbyPlacesResModel>(APIs.getRoomNearbyPlaces + "?" + "roomId=" + roomId);
        }

        public async Task<ServiceBaseResModel<GetRoomRemainingFacilitiesResModel>> getRoomRemainingFacilitiesByCat(int roomId, int catId)
        {
            // The two query parameters are joined by &, so roomId 3 and catId 7 give
            // "?roomId=3&catId=7".
            return await httpServices.Get<GetRoomRemainingFacilitiesResModel>(APIs.getRoomRemainingFacilitiesByCat + "?" + "roomId=" + roomId + "&" + "catId=" + catId);
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.updateFacilityAdditionalCharges);
        }
        /// <summary>
        /// This update is sent as a GET with both ids in the query string, so (3, 9) gives
        /// "?roomId=3&amp;addressId=9".
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateRoomAddress(int roomId, int addressId)
        {
            return await httpServices.Get<BaseResponseModel>(APIs.updateRoomAddress + "?" + "roomId=" + roomId + "&addressId=" + addressId);
        }
        /// <summary>
        /// This and the other update methods below that take a model post it as JSON, with null
        /// properties left out by HttpServices.Post.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.updateRoomBasicInfo);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateRoomBedAndBath(RoomBedViewModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.updateRoomBedAndBath);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateRoomCapacity(RoomCapacityViewModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.updateRoomCapacity);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateRoomPolicy(RoomPolicyUpdateReqModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.updateRoomPolicy);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateRoomStatus(int roomId, bool status, bool isActived)
        {
            // Concatenated booleans appear as "True" or "False", so (5, true, false) gives
            // "?roomId=5&status=True&isActivated=False". The isActived argument travels under the
            // key isActivated.
            return await httpServices.Get<BaseResponseModel>(APIs.updateRoomStatus + "?" + "roomId=" + roomId + "&" + "status=" + status + "&" + "isActivated=" + isActived);
        }
    }
}
