/*
 * Drives the vehicle endpoints through the shared signed-in fixture: create, update, list by owner
 * and franchise, verify, delete, and the linked service cities, facilities, gallery files,
 * inspections and inspection images. NewVehicle returns the new id parsed from ExtraMessage, and
 * Read expects exactly one vehicle for an id. The upload tests create a second vehicle and upload
 * a file to it as well. This checks that listing one vehicle's files never picks up another's.
 */
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingWebApp.Common.Entities.Dtos.Vehicle;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ReqModels.User;

namespace BookingApp.Tests
{
    [Collection("api")]
    public class VehicleTests
    {
        readonly SignedIn api;
        public VehicleTests(SignedIn api) => this.api = api;

        /// <summary>
        /// Every vehicle is a van at 50 a day; owner and franchise default to 0. The read-back test
        /// expects an owner of 0 to become the signed-in account.
        /// </summary>
        async Task<int> NewVehicle(int owner = 0, int franchise = 0) =>
            int.Parse((await api.Vehicles.CreateVehicle(new VehicleDataModel { VehicleType = "Van", PricePerDay = 50m, OwnerId = owner, Franchise = franchise })).model!.ExtraMessage);

        async Task<VehicleDataModel> Read(int id) => (await api.Vehicles.getVehicleByVehicleId(id)).model!.data!.Single();

        /// <summary>
        /// One helper for both image kinds. The flag picks the inspection-image endpoint or the
        /// gallery endpoint, and the new file id is parsed from ExtraMessage.
        /// </summary>
        async Task<int> Upload(VerifyMerchantReqModel req, bool inspection) =>
            int.Parse((inspection ? await api.Vehicles.AddVehicleInspectionImage(req) : await api.Vehicles.AddVehicleGallery(req)).model!.ExtraMessage);

        [Fact]
        public async Task Vehicle_is_created_edited_and_read()
        {
            var vehicle = await Read(await NewVehicle());
            Assert.Equal(("Van", 50m, api.Account.UserId, api.Account.UserId), (vehicle.VehicleType, vehicle.PricePerDay, vehicle.OwnerId, vehicle.CreatedBy));

            vehicle.Description = "Nine seats";
            vehicle.PricePerDay = 65m;
            // The whole record as read is sent back, so fields left untouched, such as
            // VehicleType, must survive the update.
            Assert.True((await api.Vehicles.updateVehicle(vehicle)).model!.Status);
            var read = await Read(vehicle.VehicleId);
            Assert.Equal(("Van", "Nine seats", 65m), (read.VehicleType, read.Description, read.PricePerDay));
            Assert.False((await api.Vehicles.updateVehicle(new VehicleDataModel { VehicleId = -1 })).model!.Status);
            Assert.False((await api.Vehicles.getVehicleByVehicleId(-1)).model!.Status);
        }

        [Fact]
        public async Task Vehicles_are_listed_by_owner_and_franchise()
        {
            var owner = await api.NewUser("vehicleowner");
            // Vehicles 0 and 2 name the new user as franchise; vehicle 1 names the user only as
            // owner.
            var ids = new[] { await NewVehicle(owner, owner), await NewVehicle(owner), await NewVehicle(owner, owner) };
            var page1 = (await api.Vehicles.GetVehiclesByOwner(new GetRoomsReqModel { ownedBy = owner, pageNo = 1, pageSize = 2 })).model!;
            Assert.Equal((3, 2), (page1.totalCount, page1.pageSize));
            // Three vehicles with a page size of 2: page 1 holds vehicles 0 and 1 in creation
            // order, while totalCount is 3.
            Assert.Equal(ids[..2], page1.data!.Select(v => v.VehicleId));
            var toVerify = (await api.Vehicles.getVehiclesForFranchiseVerification(new GetRoomsReqModel { ownedBy = owner, pageNo = 1, pageSize = 10 })).model!;
            // Only the franchise-linked vehicles 0 and 2 wait for verification, so vehicle 1 is
            // skipped.
            Assert.Equal(new[] { ids[0], ids[2] }, toVerify.data!.Select(v => v.VehicleId));
        }

        [Fact]
        public async Task Verified_vehicle_leaves_the_verification_list()
        {
            var franchise = await api.NewUser("vehiclefranchise");
            var id = await NewVehicle(0, franchise);
            // Both flags are true here, unlike in the room test, and the read below checks that
            // both were stored.
            Assert.True((await api.Vehicles.updateVehicleStatus(id, true, true)).model!.Status);
            var vehicle = await Read(id);
            Assert.Equal((true, true), (vehicle.IsVerified, vehicle.IsActive));
            Assert.Equal(0, (await api.Vehicles.getVehiclesForFranchiseVerification(new GetRoomsReqModel { ownedBy = franchise, pageNo = 1, pageSize = 10 })).model!.totalCount);
        }

        [Fact]
        public async Task Deleted_vehicle_is_gone()
        {
            var owner = await api.NewUser("vehicledeleter");
            var id = await NewVehicle(owner);
            Assert.True((await api.Vehicles.delVehicle(id)).model!.Status);
            Assert.False((await api.Vehicles.getVehicleByVehicleId(id)).model!.Status);
            // Deleting the vehicle must also take it out of the owner's list.
            Assert.Empty((await api.Vehicles.GetVehiclesByOwner(new GetRoomsReqModel { ownedBy = owner, pageNo = 1, pageSize = 10 })).model!.data!);
            Assert.False((await api.Vehicles.delVehicle(id)).model!.Status);
        }

        [Fact]
        public async Task Service_cities_are_linked_and_removed()
        {
            var id = await NewVehicle();
            // Take(2) relies on at least two seeded cities.
            var cities = (await api.Utils.getAllCities()).model!.data.Take(2).ToList();
            Assert.True((await api.Vehicles.addVehicleCities(new AddVehicleCitiesReqModel { VehicleId = id, Cities = cities.Select(c => c.CityId).ToList() })).model!.Status);
            var links = (await Read(id)).Cities!;
            Assert.Equal(cities.Select(c => (c.CityId, c.CityName)), links.Select(c => (c.CityId, c.CityName)));
            // A city id that does not exist is expected to make the whole link request fail.
            Assert.False((await api.Vehicles.addVehicleCities(new AddVehicleCitiesReqModel { VehicleId = id, Cities = new() { -1 } })).model!.Status);

            // Removal takes the link's own Id, not the CityId. The remaining link is expected to
            // be the second city.
            Assert.True((await api.Vehicles.DelVehicleCity(links[0].Id)).model!.Status);
            Assert.Equal(cities[1].CityId, (await Read(id)).Cities!.Single().CityId);
        }

        [Fact]
        public async Task Vehicle_facilities_are_linked_and_removed()
        {
            var id = await NewVehicle();
            var remaining = (await api.Vehicles.getVehicalRemainingFacilitiesByCat(id, 2)).model!.data!;
            await api.Vehicles.AddVehicleRemaingFacilitiesByCat(new AddRemainingVehicleFacByCat { VehicleId = id, CatId = 2, Facilities = new() { remaining[0].FacilityId } });
            // Linking one facility should shrink category 2's remaining list by exactly one.
            Assert.Equal(remaining.Count - 1, (await api.Vehicles.getVehicalRemainingFacilitiesByCat(id, 2)).model!.data!.Count);
            var group = (await Read(id)).Facilities!.Single();
            Assert.Equal((2, remaining[0].Facility), (group.CatId, group.Facilities!.Single().Facility));

            Assert.True((await api.Vehicles.delVehicleFacility(group.Facilities![0].FacilityId)).model!.Status);
            // Removing the only linked facility is expected to leave no category group at all.
            Assert.Empty((await Read(id)).Facilities!);
        }

        [Fact]
        public async Task Vehicle_gallery_holds_each_vehicles_own_files()
        {
            var (id, other) = (await NewVehicle(), await NewVehicle());
            // UserId carries the uploader and VehicleId the vehicle, unlike the room gallery,
            // where UserId carries the room id.
            var file = await Upload(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 3, 1 }), v_doc_type = "photo", UserId = api.Account.UserId, VehicleId = id }, false);
            await Upload(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 4 }), v_doc_type = "photo", UserId = api.Account.UserId, VehicleId = other }, false);
            // Single() fails if the other vehicle's upload leaked into this vehicle's gallery.
            var saved = (await api.Vehicles.getVehicleGallery(id)).model!.data!.Single();
            Assert.Equal(file, saved.Id);
            Assert.Equal(new byte[] { 3, 1 }, await api.Media(saved.Filepath));

            Assert.True((await api.Vehicles.delVehicleGallery(file)).model!.Status);
            Assert.Empty((await api.Vehicles.getVehicleGallery(id)).model!.data!);
        }

        [Fact]
        public async Task Inspections_and_their_images_are_kept()
        {
            var (id, other) = (await NewVehicle(), await NewVehicle());
            var inspection = int.Parse((await api.Vehicles.AddVehicleInspection(new VehicleInspectionDataModel { VehicleId = id, InspectionDate = new DateTime(2026, 12, 1), Remarks = "Brakes good" })).model!.ExtraMessage);
            Assert.Equal("Brakes good", (await Read(id)).Inspections!.Single().Remarks);
            // An inspection for a vehicle that does not exist is expected to be rejected.
            Assert.False((await api.Vehicles.AddVehicleInspection(new VehicleInspectionDataModel { VehicleId = -1 })).model!.Status);
            Assert.True((await api.Vehicles.DelVehicleInspection(inspection)).model!.Status);
            Assert.Empty((await Read(id)).Inspections!);

            var image = await Upload(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 7 }), v_doc_type = "inspection", UserId = api.Account.UserId, VehicleId = id }, true);
            await Upload(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 8 }), v_doc_type = "inspection", UserId = api.Account.UserId, VehicleId = other }, true);
            // Inspection images are listed per vehicle, so only this vehicle's image should
            // appear.
            Assert.Equal(image, (await api.Vehicles.getVehicleInspectionImages(id)).model!.data!.Single().Id);
            Assert.True((await api.Vehicles.delVehicleInspectionImage(image)).model!.Status);
            Assert.Empty((await api.Vehicles.getVehicleInspectionImages(id)).model!.data!);
        }
    }
}
