// Stand-in for the remote booking API: the api/Utils endpoints and the reference data.
using BookingApp.Common.Const;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.Utils;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ResModels.Utils;
using BookingWebApp.Common.Entities.Dtos.Utils;
using BookingWebApp.Common.Entities.ResModels.Utils;

namespace BookingApi
{
    public partial class StandIn
    {
        // The reference data that the client has no call to add.
        readonly List<CountryViewModel> countries = new() { new() { CountryId = 1, Name = "Pakistan", isActive = true }, new() { CountryId = 2, Name = "Turkey", isActive = true } };
        readonly List<ProvinceViewModel> provinces = new() { new() { ProvinceId = 1, CountryId = 1, Name = "Punjab" }, new() { ProvinceId = 2, CountryId = 1, Name = "Sindh" }, new() { ProvinceId = 3, CountryId = 2, Name = "Marmara" } };
        readonly List<AreaViewModel> divisions = new() { new() { DivId = 1, ProvinceId = 1, Name = "Lahore Division" }, new() { DivId = 2, ProvinceId = 2, Name = "Karachi Division" } };
        readonly List<CityViewModel> cities = new() { new() { CityId = 1, DivisionId = 1, CityName = "Lahore" }, new() { CityId = 2, DivisionId = 1, CityName = "Kasur" }, new() { CityId = 3, DivisionId = 2, CityName = "Karachi" } };
        readonly List<DeliveryTypeViewModel> deliveryTypes = new() { new() { DeliveryTypeId = 1, DeliveryTypeText = "Pickup" } };
        readonly List<BussinessTypeDataModel> businessTypes = new() { new() { BusinessTypeId = 1, BusinessType = "Hotel", IsActive = true }, new() { BusinessTypeId = 2, BusinessType = "Car rental", IsActive = true } };
        readonly List<RoomTypeViewModel> roomTypes = new() { new() { RoomTypeId = 1, RoomType = "Single", IsActive = true }, new() { RoomTypeId = 2, RoomType = "Suite", IsActive = true } };
        readonly List<BedTypeViewModel> bedTypes = new() { new() { BedTypeId = 1, Title = "Queen", IsActive = true }, new() { BedTypeId = 2, Title = "Twin", IsActive = true } };
        readonly List<FacilityCatViewModel> facilityCats = new() { new() { FacilityTypeId = 1, FacilityType = "Comfort", IsActive = true }, new() { FacilityTypeId = 2, FacilityType = "Services", IsActive = true } };
        readonly List<(int cat, FacilityViewModel facility)> facilities = new()
        {
            (1, new() { FacilityId = 1, Facility = "Air conditioning" }), (1, new() { FacilityId = 2, Facility = "Heating", AdditionalCharges = true }), (1, new() { FacilityId = 3, Facility = "Wi-Fi" }),
            (2, new() { FacilityId = 4, Facility = "Breakfast", AdditionalCharges = true }), (2, new() { FacilityId = 5, Facility = "Parking" }), (2, new() { FacilityId = 6, Facility = "Driver", AdditionalCharges = true }),
        };

        void MapUtils(WebApplication app)
        {
            app.MapGet(APIs.GetCountries, () => Done(new GetCountriesResModel { data = countries }));
            app.MapGet(APIs.GetProvinces, (int id) => Done(new GetProvincesResModel { data = provinces.Where(p => p.CountryId == id).ToList() }));
            app.MapGet(APIs.GetDivisions, (int id) => Done(new GetDivisionsResModel { data = divisions.Where(d => d.ProvinceId == id).Select(Division).ToList() }));
            app.MapGet(APIs.GetCities, (int id) => Done(new GetCitiesResModel { data = cities.Where(c => c.DivisionId == id).ToList() }));
            app.MapGet(APIs.getAllCities, () => Done(new GetCitiesResModel { data = cities }));

            app.MapPost(APIs.addUpdateCity, (CityViewModel r) =>
            {
                if (r.CityId == 0) r.CityId = NewId();
                else if (cities.RemoveAll(c => c.CityId == r.CityId) == 0) return Fail("No such city.", 404);
                cities.Add(r);
                return Ok("City saved.", r.CityId);
            });
            app.MapPost(APIs.addUpdateDiv, (AreaViewModel r) =>
            {
                if (r.DivId == 0) r.DivId = NewId();
                else if (divisions.RemoveAll(d => d.DivId == r.DivId) == 0) return Fail("No such division.", 404);
                r.Cities = null;
                divisions.Add(r);
                return Ok("Division saved.", r.DivId);
            });
            app.MapDelete(APIs.delCity, (int id) => cities.RemoveAll(c => c.CityId == id) > 0 ? Ok("City deleted.") : Fail("No such city.", 404));
            app.MapDelete(APIs.delDiv, (int id) =>
            {
                if (divisions.RemoveAll(d => d.DivId == id) == 0) return Fail("No such division.", 404);
                cities.RemoveAll(c => c.DivisionId == id);
                return Ok("Division deleted.");
            });

            app.MapPost(APIs.addUpdateDeliveryType, (DeliveryTypeViewModel r) =>
            {
                if (string.IsNullOrEmpty(r.DeliveryTypeText)) return Fail("The delivery type has no text.");
                if (r.DeliveryTypeId == 0) deliveryTypes.Add(new() { DeliveryTypeId = NewId(), DeliveryTypeText = r.DeliveryTypeText });
                else if (deliveryTypes.FirstOrDefault(d => d.DeliveryTypeId == r.DeliveryTypeId) is { } d) d.DeliveryTypeText = r.DeliveryTypeText;
                else return Fail("No such delivery type.", 404);
                return Ok("Delivery type saved.");
            });
            app.MapGet(APIs.GetDeliveryTypes, () => Done(new GetDeliveryTypeResModel { data = deliveryTypes }));
            app.MapGet(APIs.GetBussinessTypes, () => Done(new GetBussinessTypeResModel { data = businessTypes }));
            app.MapGet(APIs.getRoomTypes, () => Done(new GetRoomTypesResModel { data = roomTypes }));
            app.MapGet(APIs.getBedTypes, () => Done(new GetBedTypesResModel { data = bedTypes }));
        }

        AreaViewModel Division(AreaViewModel d) =>
            new AreaViewModel { DivId = d.DivId, ProvinceId = d.ProvinceId, Name = d.Name, Cities = cities.Where(c => c.DivisionId == d.DivId).ToList() };
    }
}
