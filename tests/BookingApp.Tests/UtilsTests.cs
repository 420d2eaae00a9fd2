/*
 * Checks the reference data served through UtilsService: the country, province, division and city
 * chain, maintenance of divisions and cities, delivery types and the fixed type lists. Guest
 * clients are used where the test expects anonymous access to work, and also to show that edits
 * need a signed-in user. The geography test walks seeded data by taking the first entry at each
 * level.
 */
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Services.Services;

namespace BookingApp.Tests
{
    [Collection("api")]
    public class UtilsTests
    {
        readonly SignedIn api;
        public UtilsTests(SignedIn api) => this.api = api;

        [Fact]
        public async Task Places_lead_from_country_to_city()
        {
            var guest = new UtilsService(SignedIn.Http(null));
            // First() at each level needs at least one seeded country, province and division.
            var country = (await guest.GetCountries()).model!.data.First();
            var province = (await guest.GetProvinces(country.CountryId)).model!.data.First();
            Assert.Equal(country.CountryId, province.CountryId);
            var division = (await guest.GetAreas(province.ProvinceId)).model!.data.First();
            var cities = (await guest.GetCities(division.DivId)).model!.data;
            // The cities embedded in a division must match, in name and order, those returned when
            // querying by the division id.
            Assert.Equal(division.Cities!.Select(c => c.CityName), cities.Select(c => c.CityName));
            // Every city in the division must also appear in the list of all cities.
            Assert.Subset((await guest.getAllCities()).model!.data.Select(c => c.CityId).ToHashSet(), cities.Select(c => c.CityId).ToHashSet());
            // An unknown division id returns an empty list rather than a failure.
            Assert.Empty((await guest.GetCities(-1)).model!.data);
        }

        [Fact]
        public async Task Cities_and_divisions_are_kept_up()
        {
            // Reads work as a guest, but editing a division without a user claim is expected to
            // return 401.
            Assert.Equal(401, (await new UtilsService(SignedIn.Http(null)).addUpdateDiv(new AreaViewModel { ProvinceId = 3, Name = "x" })).status_code);
            var div = int.Parse((await api.Utils.addUpdateDiv(new AreaViewModel { ProvinceId = 3, Name = "Istanbul Division" })).model!.ExtraMessage);
            var city = int.Parse((await api.Utils.addUpdateCity(new CityViewModel { DivisionId = div, CityName = "Istanbul" })).model!.ExtraMessage);
            // Sending an existing CityId renames that city instead of adding one.
            await api.Utils.addUpdateCity(new CityViewModel { CityId = city, DivisionId = div, CityName = "Kadikoy" });
            var area = (await api.Utils.GetAreas(3)).model!.data.Single(d => d.DivId == div);
            Assert.Equal("Kadikoy", area.Cities!.Single().CityName);
            // A CityId that does not exist is expected to be rejected rather than treated as a new
            // city.
            Assert.False((await api.Utils.addUpdateCity(new CityViewModel { CityId = -1, CityName = "x" })).model!.Status);

            Assert.True((await api.Utils.delCity(city)).model!.Status);
            Assert.Empty((await api.Utils.GetCities(div)).model!.data);
            // The city is removed first, leaving the division empty before it is deleted.
            Assert.True((await api.Utils.delDiv(div)).model!.Status);
            Assert.DoesNotContain((await api.Utils.GetAreas(3)).model!.data, d => d.DivId == div);
            // Deleting the same division twice is expected to fail.
            Assert.False((await api.Utils.delDiv(div)).model!.Status);
        }

        [Fact]
        public async Task Delivery_types_are_added_and_renamed()
        {
            // With no DeliveryTypeId the call adds a new type, found below by its text.
            await api.Utils.addUpdateDeliveryType(new DeliveryTypeViewModel { DeliveryTypeText = "Courier" });
            var added = (await api.Utils.GetDeliveryTypes()).model!.data.Single(d => d.DeliveryTypeText == "Courier");
            await api.Utils.addUpdateDeliveryType(new DeliveryTypeViewModel { DeliveryTypeId = added.DeliveryTypeId, DeliveryTypeText = "Express" });
            Assert.Contains((await api.Utils.GetDeliveryTypes()).model!.data, d => d.DeliveryTypeId == added.DeliveryTypeId && d.DeliveryTypeText == "Express");
            // Empty delivery-type text is expected to be rejected.
            Assert.False((await api.Utils.addUpdateDeliveryType(new DeliveryTypeViewModel { DeliveryTypeText = "" })).model!.Status);
        }

        [Fact]
        public async Task Type_lists_are_served()
        {
            Assert.NotEmpty((await api.Utils.GetBussinessTypes()).model!.data!);
            Assert.NotEmpty((await api.Utils.GetRoomTypes()).model!.data!);
            Assert.NotEmpty((await api.Utils.GetBedTypes()).model!.data!);
        }

        [Fact]
        public async Task TestClient_reaches_the_api()
        {
            var res = await api.Users.testClient();
            Assert.Null(res.error);
            Assert.NotNull(res.model);
        }
    }
}
