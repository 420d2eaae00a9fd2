/*
 * Declares the asynchronous contract the web app uses for vehicles. It covers create and update,
 * listing by owner or for franchise verification, lookup by id, served cities, facilities,
 * gallery, status, and inspection records with their images. Every member returns a Task of
 * ServiceBaseResModel wrapping either BaseResponseModel for writes or a vehicle-specific result
 * model for reads. Several members borrow room-side request and result types, so changes to those
 * room models also change this contract.
 */
using BookingApp.Common.Entities.ReqModels;
using BookingApp.Common.Entities.ResModels;
using BookingWebApp.Common.Entities;
using BookingWebApp.Common.Entities.Dtos.Vehicle;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ReqModels.User;
using BookingWebApp.Common.Entities.ResModels;
using BookingWebApp.Common.Entities.ResModels.Room;
using BookingWebApp.Common.Entities.ResModels.Vehicle;
using System.Threading.Tasks;

namespace BookingWebApp.Services.Contracts
{
    public interface IVehicleService
    {
        /// <summary>
        /// Create and update share VehicleDataModel, so a field added for one is carried by both.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> CreateVehicle(VehicleDataModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> updateVehicle(VehicleDataModel req);
        /// <summary>
        /// Owner listing takes the room request model GetRoomsReqModel, as
        /// getVehiclesForFranchiseVerification does at the end of this interface.
        /// </summary>
        Task<ServiceBaseResModel<GetVehiclesResModel>> GetVehiclesByOwner(GetRoomsReqModel req);
        /// <summary>
        /// Lookup by a single id returns GetVehiclesResModel, the same result type the owner query
        /// returns.
        /// </summary>
        Task<ServiceBaseResModel<GetVehiclesResModel>> getVehicleByVehicleId(int vehicleId);
        /// <summary>
        /// The request type is written with its full namespace,
        /// BookingApp.Common.Models.ReqModels.Vehicle, which the using directives above do not
        /// import.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> addVehicleCities(BookingApp.Common.Models.ReqModels.Vehicle.AddVehicleCitiesReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> DelVehicleCity(int id);
        Task<ServiceBaseResModel<BaseResponseModel>> delVehicle(int vehicleId);
        Task<ServiceBaseResModel<BaseResponseModel>> delVehicleFacility(int facilityId);
        Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req);
        Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleGallery(VerifyMerchantReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> delVehicleGallery(int galleryId);
        Task<ServiceBaseResModel<GetVehicleGalleryResModel>> getVehicleGallery(int vehicleId);
        Task<ServiceBaseResModel<BaseResponseModel>> updateVehicleStatus(int vehicleId, bool status, bool isActivated);
        /// <summary>
        /// Returns the room model GetRoomRemainingFacilitiesResModel, so vehicle and room
        /// remaining-facility results share one type.
        /// </summary>
        Task<ServiceBaseResModel<GetRoomRemainingFacilitiesResModel>> getVehicalRemainingFacilitiesByCat(int vehicalId, int catId);
        Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleInspection(VehicleInspectionDataModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> DelVehicleInspection(int id);
        /// <summary>
        /// Inspection images are added with VerifyMerchantReqModel, as gallery images are, but each
        /// one is deleted by its own id through delVehicleInspectionImage.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> AddVehicleInspectionImage(VerifyMerchantReqModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> delVehicleInspectionImage(int id);
        Task<ServiceBaseResModel<GetVehicleInspectionImagesResModel>> getVehicleInspectionImages(int vehicleId);
        Task<ServiceBaseResModel<GetVehiclesResModel>> getVehiclesForFranchiseVerification(GetRoomsReqModel req);
    }
}
