/*
 * Forwards vehicle operations to the booking API through the injected HttpServices. Each
 * ServiceBaseResModel is handed back as received, so callers check its error and status_code.
 * Methods differ only in the APIs path, the verb and the argument form. Ids go as query parameters
 * and data models as JSON POST bodies. Gallery and inspection images go as single-file multipart
 * uploads with v_doc_type, UserId and VehicleId form fields.
 */
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingApp.Services.Contracts;
using BookingApp.Services.Services;


using BookingWebApp.Common.Entities;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ReqModels.User;
using BookingWebApp.Services.Contracts;
using BookingApp.Common.Const;
using BookingWebApp.Common.Entities.Dtos.Vehicle;
using BookingWebApp.Common.Entities.ResModels;
using BookingWebApp.Common.Entities.ResModels.Room;
using BookingWebApp.Common.Entities.ResModels.Vehicle;
using Microsoft.AspNetCore.Http;


namespace BookingWebApp.Services.Services
{
    public class VehicleService : IVehicleService
    {
        /// <summary>
        /// Its Authorization header comes from the user whose request was current when the wrapper
        /// was created.
        /// </summary>
        private HttpServices httpServices;

        public VehicleService(HttpServices httpServices)
        {
            this.httpServices = httpServices;
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> addVehicleCities(AddVehicleCitiesReqModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.AddVehicleCities);
        }
        /// <summary>
        /// Builds a one-entry file list from req.File and adds VehicleId beside v_doc_type and
        /// UserId. Each id is converted with ToString, so VehicleId 4 becomes "4".
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleGallery(VerifyMerchantReqModel req)
        {
            var files = new List<IFormFile>
         {
             req.File

         };
            var data = new Dictionary<string, string>();
            data["v_doc_type"] = req.v_doc_type;
            data["UserId"] = req.UserId.ToString();
            data["VehicleId"] = req.VehicleId.ToString();
            return await httpServices.UploadFile<BaseResponseModel>(files, data, APIs.AddVehicleGallery);
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleInspection(VehicleInspectionDataModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.AddVehicleInspection);
        }
        /// <summary>
        /// Sends the same form fields as AddVehicleGallery, but posts them to the inspection image
        /// endpoint.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleInspectionImage(VerifyMerchantReqModel req)
        {
            var files = new List<IFormFile>
         {
             req.File

         };
            var data = new Dictionary<string, string>();
            data["v_doc_type"] = req.v_doc_type;

            data["UserId"] = req.UserId.ToString();
            data["VehicleId"] = req.VehicleId.ToString();
            return await httpServices.UploadFile<BaseResponseModel>(files, data, APIs.AddVehicleInspectionImage);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.AddVehicleRemaingFacilitiesByCat);

        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> CreateVehicle(VehicleDataModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.createVehicle);
        }
        /// <summary>
        /// This deletion is sent as a GET with the id under the key "id", while the facility,
        /// gallery and inspection deletions below use DELETE.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> delVehicle(int vehicleId)
        {
            return await httpServices.Get<BaseResponseModel>(APIs.delVehicle + "?" + "id=" + vehicleId);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> DelVehicleCity(int id)
        {
            // Also a GET; id 15 gives "?id=15" after the city path.
            return await httpServices.Get<BaseResponseModel>(APIs.DelVehicleCity + "?" + "id=" + id);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> delVehicleFacility(int facilityId)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.delVehicleFacility + "?" + "facilityId=" + facilityId);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> delVehicleGallery(int galleryId)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.delVehicleGallery + "?" + "galleryId=" + galleryId);
        }
        /// <summary>
        /// DelVehicleInspection and delVehicleInspectionImage both put the id under the query key
        /// "id" and use the DELETE verb.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> DelVehicleInspection(int id)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.DelVehicleInspection + "?" + "id=" + id);
        }
        public async Task<ServiceBaseResModel<BaseResponseModel>> delVehicleInspectionImage(int id)
        {
            return await httpServices.Delete<BaseResponseModel>(APIs.DelVehicleInspectionImage + "?" + "id=" + id);
        }
        public async Task<ServiceBaseResModel<GetRoomRemainingFacilitiesResModel>> getVehicalRemainingFacilitiesByCat(int vehicalId, int catId)
        {
            // The query keys are vehicalId and catId, so (2, 6) gives "?vehicalId=2&catId=6". The
            // reply is read into the room facilities model type.
            return await httpServices.Get<GetRoomRemainingFacilitiesResModel>(APIs.getVehicleRemainingFacilitiesByCat + "?" + "vehicalId=" + vehicalId + "&" + "catId=" + catId);
        }
        public async Task<ServiceBaseResModel<GetVehiclesResModel>> getVehicleByVehicleId(int vehicleId)
        {

            // A single vehicle is read into GetVehiclesResModel, the same model type that the
            // owner and franchise listings return.
            return await httpServices.Get<GetVehiclesResModel>(APIs.getVehicleByVehicleId + "?" + "vehicleId=" + vehicleId);
        }
        public async Task<ServiceBaseResModel<GetVehicleGalleryResModel>> getVehicleGallery(int vehicleId)
        {
            return await httpServices.Get<GetVehicleGalleryResModel>(APIs.getVehicleGallery + "?" + "vehicleId=" + vehicleId);
        }
        public async Task<ServiceBaseResModel<GetVehicleInspectionImagesResModel>> getVehicleInspectionImages(int vehicleId)
        {
            return await httpServices.Get<GetVehicleInspectionImagesResModel>(APIs.GetVehicleInspectionImage + "?" + "vehicleId=" + vehicleId);
        }
        /// <summary>
        /// Takes the room listing request model and posts it as JSON, so vehicle and room listings
        /// share one request shape.
        /// </summary>
        public async Task<ServiceBaseResModel<GetVehiclesResModel>> GetVehiclesByOwner(GetRoomsReqModel req)
        {
            return await httpServices.Post<GetVehiclesResModel>(req, APIs.getVehicleByOwner);
        }
        public async Task<ServiceBaseResModel<GetVehiclesResModel>> getVehiclesForFranchiseVerification(GetRoomsReqModel req)
        {
            return await httpServices.Post<GetVehiclesResModel>(req, APIs.getVehiclesForFranchiseVerification);
        }
        /// <summary>
        /// Uses the same VehicleDataModel as CreateVehicle, posted as JSON to the update endpoint.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> updateVehicle(VehicleDataModel req)
        {
            return await httpServices.Post<BaseResponseModel>(req, APIs.UpdateVehicle);
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> updateVehicleStatus(int vehicleId, bool status, bool isActivated)
        {
            // Booleans become "True" or "False" in the query, so (8, false, true) gives
            // "?vehicleId=8&status=False&isActivated=True".
            return await httpServices.Get<BaseResponseModel>(APIs.updateVehicleStatus + "?" + "vehicleId=" + vehicleId + "&" + "status=" + status + "&" + "isActivated=" + isActivated);
        }
    }
}
