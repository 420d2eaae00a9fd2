/*
 * Carries out IUtilsService by sending each call as one HTTP request through the injected
 * HttpServices and returning its ServiceBaseResModel unchanged. Lookups with no arguments send the
 * bare endpoint path. Lookups and deletes keyed by an id append it as an id query value, and the
 * addUpdate calls post their view model as the body. IsEmailExist is the one method that escapes
 * its query value.
 */
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ReqModels.auth;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.auth;
using BookingApp.Common.Entities.ResModels.Utils;
using BookingApp.Common.Models.ResModels.Utils;
using BookingApp.Services.Contracts;
using BookingWebApp.Common.Entities.ResModels.Utils;
using System;
using System.Threading.Tasks;

namespace BookingApp.Services.Services
{
    public class UtilsService : IUtilsService
    {
        /// <summary>
        /// Set once in the constructor and shared by every call; it is the concrete HttpServices
        /// type, not IHttpService.
        /// </summary>
        private HttpServices httpServices;

        public UtilsService(HttpServices httpServices)
        {
            this.httpServices = httpServices;
        }

        /// <summary>
        /// One call serves both adding and updating a city; the body is the view model as passed
        /// in.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> addUpdateCity(CityViewModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.addUpdateCity);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> addUpdateDeliveryType(DeliveryTypeViewModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.addUpdateDeliveryType);

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> addUpdateDiv(AreaViewModel req)
        {
            var request = await httpServices.Post<BaseResponseModel>(req, APIs.addUpdateDiv);

            return request;
        }

        /// <summary>
        /// For example, an id of 5 gives APIs.delCity followed by ?id=5; delDiv builds its path the
        /// same way against its own constant.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> delCity(int id)
        {
            var request = await httpServices.Delete<BaseResponseModel>($"{APIs.delCity}?id={id}");

            return request;
        }

        public async Task<ServiceBaseResModel<BaseResponseModel>> delDiv(int id)
        {
            var request = await httpServices.Delete<BaseResponseModel>($"{APIs.delDiv}?id={id}");

            return request;
        }

        /// <summary>
        /// Takes no id, unlike GetCities, and sends the path alone with no query string.
        /// </summary>
        public async Task<ServiceBaseResModel<GetCitiesResModel>> getAllCities()
        {
            var request = await httpServices.Get<GetCitiesResModel>(APIs.getAllCities);

            return request;
        }

        /// <summary>
        /// Named for areas, but it reads GetDivisionsResModel from the GetDivisions endpoint,
        /// matching addUpdateDiv and delDiv.
        /// </summary>
        public async Task<ServiceBaseResModel<GetDivisionsResModel>> GetAreas(int id)
        {
            var request = await httpServices.Get<GetDivisionsResModel>($"{APIs.GetDivisions}?id={id}");

            return request;
        }

        /// <summary>
        /// The bed, room and business type lookups take no argument and send their constant path
        /// alone.
        /// </summary>
        public async Task<ServiceBaseResModel<GetBedTypesResModel>> GetBedTypes()
        {
            var request = await httpServices.Get<GetBedTypesResModel>(APIs.getBedTypes);

            return request;
        }

        public async Task<ServiceBaseResModel<GetBussinessTypeResModel>> GetBussinessTypes()
        {
            var request = await httpServices.Get<GetBussinessTypeResModel>(APIs.GetBussinessTypes);

            return request;
        }

        public async Task<ServiceBaseResModel<GetCitiesResModel>> GetCities(int id)
        {
            var request = await httpServices.Get<GetCitiesResModel>($"{APIs.GetCities}?id={id}");

            return request;
        }

        public async Task<ServiceBaseResModel<GetCountriesResModel>> GetCountries()
        {
            var request = await httpServices.Get<GetCountriesResModel>(APIs.GetCountries);

            return request;
        }

        public async Task<ServiceBaseResModel<GetDeliveryTypeResModel>> GetDeliveryTypes()
        {
            var request = await httpServices.Get<GetDeliveryTypeResModel>(APIs.GetDeliveryTypes);

            return request;
        }

        /// <summary>
        /// The id goes to the GetProvinces endpoint as ?id=, the same pattern as GetCities and
        /// GetAreas.
        /// </summary>
        public async Task<ServiceBaseResModel<GetProvincesResModel>> GetProvinces(int id)
        {
            var request = await httpServices.Get<GetProvincesResModel>($"{APIs.GetProvinces}?id={id}");

            return request;
        }

        public async Task<ServiceBaseResModel<GetRoomTypesResModel>> GetRoomTypes()
        {
            var request = await httpServices.Get<GetRoomTypesResModel>(APIs.getRoomTypes);

            return request;
        }

        /// <summary>
        /// Escapes the email with Uri.EscapeDataString, so characters such as + and @ become %2B
        /// and %40 and cannot alter the query. A null email is sent as an empty value, giving a
        /// path that ends in ?email=.
        /// </summary>
        public async Task<ServiceBaseResModel<BaseResponseModel>> IsEmailExist(string email)
        {
            var request = await httpServices.Get<BaseResponseModel>($"{APIs.isEmailExist}?email={Uri.EscapeDataString(email ?? string.Empty)}");

            return request;
        }
    }
}
