/*
 * Lists the lookup and reference-data operations for places, delivery, business, room and bed
 * types, plus an email check. UtilsService sends each one as a single HTTP request and returns the
 * reply wrapped in ServiceBaseResModel.
 */
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.auth;
using BookingApp.Common.Entities.ResModels.Utils;
using BookingApp.Common.Models.ResModels.Utils;
using BookingWebApp.Common.Entities.ResModels.Utils;

namespace BookingApp.Services.Contracts
{
    public interface IUtilsService
    {
        Task<ServiceBaseResModel<GetCountriesResModel>> GetCountries();
        /// <summary>
        /// Each lookup that takes an id sends it as an id query value to its own endpoint.
        /// </summary>
        Task<ServiceBaseResModel<GetProvincesResModel>> GetProvinces(int id);
        Task<ServiceBaseResModel<GetDivisionsResModel>> GetAreas(int id);
        Task<ServiceBaseResModel<GetCitiesResModel>> GetCities(int id);
        Task<ServiceBaseResModel<BaseResponseModel>> IsEmailExist(string email);
        /// <summary>
        /// Each addUpdate call covers both adding and updating with one call and one request model.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> addUpdateCity(CityViewModel req);
        /// <summary>
        /// Takes AreaViewModel, though reads for the same data come from GetAreas as
        /// GetDivisionsResModel.
        /// </summary>
        Task<ServiceBaseResModel<BaseResponseModel>> addUpdateDiv(AreaViewModel req);
        Task<ServiceBaseResModel<BaseResponseModel>> addUpdateDeliveryType(DeliveryTypeViewModel req);
        Task<ServiceBaseResModel<GetDeliveryTypeResModel>> GetDeliveryTypes();
        Task<ServiceBaseResModel<BaseResponseModel>> delCity(int id);
        Task<ServiceBaseResModel<BaseResponseModel>> delDiv(int id);
        Task<ServiceBaseResModel<GetBussinessTypeResModel>> GetBussinessTypes();
        Task<ServiceBaseResModel<GetRoomTypesResModel>> GetRoomTypes();
        Task<ServiceBaseResModel<GetBedTypesResModel>> GetBedTypes();
        Task<ServiceBaseResModel<GetCitiesResModel>> getAllCities();
    }
}
