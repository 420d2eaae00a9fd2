// Stand-in for the remote booking API: the api/Vehicle endpoints, mirroring the room ones.
using BookingApp.Common.Const;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingWebApp.Common.Entities.Dtos.Vehicle;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ResModels.Room;
using BookingWebApp.Common.Entities.ResModels.Vehicle;

namespace BookingApi
{
    public partial class StandIn
    {
        readonly List<VehicleDataModel> vehicles = new();
        readonly List<VehicleCityViewModel> vehicleCities = new();
        readonly List<RoomFacilityViewModel> vehicleFacilities = new();
        readonly List<VehicleInspectionDataModel> inspections = new();

        VehicleDataModel? Vehicle(int id) => vehicles.FirstOrDefault(v => v.VehicleId == id);

        void MapVehicles(WebApplication app)
        {
            string[] readOnly = { nameof(VehicleDataModel.VehicleId), nameof(VehicleDataModel.CreatedBy), nameof(VehicleDataModel.Cities), nameof(VehicleDataModel.Facilities), nameof(VehicleDataModel.Inspections) };
            app.MapPost(APIs.createVehicle, (VehicleDataModel r, HttpContext c) =>
            {
                var v = new VehicleDataModel { VehicleId = NewId(), CreatedBy = Me(c) };
                Copy(r, v, readOnly);
                v.OwnerId = v.OwnerId == 0 ? Me(c) : v.OwnerId;
                vehicles.Add(v);
                return Ok("Vehicle created.", v.VehicleId);
            });
            app.MapPost(APIs.UpdateVehicle, (VehicleDataModel r) => Change(Vehicle(r.VehicleId), v => Copy(r, v, readOnly), "vehicle"));
            app.MapGet(APIs.getVehicleByVehicleId, (int vehicleId) =>
                Vehicle(vehicleId) is { } v ? Done(new GetVehiclesResModel { data = new() { Detail(v) } }) : Fail("No such vehicle.", 404));
            app.MapPost(APIs.getVehicleByOwner, (GetRoomsReqModel r) => Vehicles(vehicles.Where(v => v.OwnerId == r.ownedBy), r));
            app.MapPost(APIs.getVehiclesForFranchiseVerification, (GetRoomsReqModel r) => Vehicles(vehicles.Where(v => v.Franchise == r.ownedBy && !v.IsVerified), r));
            app.MapGet(APIs.updateVehicleStatus, (int vehicleId, bool status, bool isActivated) =>
                Change(Vehicle(vehicleId), v => { v.IsVerified = status; v.IsActive = isActivated; }, "vehicle"));
            app.MapGet(APIs.delVehicle, (int id) => vehicles.RemoveAll(v => v.VehicleId == id) > 0 ? Ok("Vehicle deleted.") : Fail("No such vehicle.", 404));

            app.MapPost(APIs.AddVehicleCities, (AddVehicleCitiesReqModel r) =>
            {
                if (Vehicle(r.VehicleId) == null) return Fail("No such vehicle.", 404);
                var found = (r.Cities ?? new()).Select(id => cities.FirstOrDefault(c => c.CityId == id)).ToList();
                if (found.Contains(null)) return Fail("No such city.", 404);
                vehicleCities.AddRange(found.Select(c => new VehicleCityViewModel { Id = NewId(), VehicleId = r.VehicleId, CityId = c!.CityId, CityName = c.CityName }));
                return Ok("Cities added.");
            });
            app.MapGet(APIs.DelVehicleCity, (int id) => vehicleCities.RemoveAll(c => c.Id == id) > 0 ? Ok("City removed.") : Fail("No such city link.", 404));

            app.MapGet(APIs.getVehicleRemainingFacilitiesByCat, (int vehicalId, int catId) =>
                Done(new GetRoomRemainingFacilitiesResModel { data = Remaining(vehicleFacilities, vehicalId, catId) }));
            app.MapPost(APIs.AddVehicleRemaingFacilitiesByCat, (AddRemainingVehicleFacByCat r) =>
                Vehicle(r.VehicleId) == null ? Fail("No such vehicle.", 404) : AddFacilities(vehicleFacilities, r.VehicleId, r.CatId, r.Facilities));
            app.MapDelete(APIs.delVehicleFacility, (int facilityId) =>
                vehicleFacilities.RemoveAll(l => l.Id == facilityId) > 0 ? Ok("Facility removed.") : Fail("No such facility.", 404));

            app.MapPost(APIs.AddVehicleGallery, (HttpRequest req) => AddFile(req, "vehicle", Const.Folders.gallery, "VehicleId", id => Vehicle(id) != null));
            app.MapGet(APIs.getVehicleGallery, (int vehicleId) => Done(new GetVehicleGalleryResModel { data = Files("vehicle", vehicleId) }));
            app.MapDelete(APIs.delVehicleGallery, (int galleryId) => DelFile("vehicle", galleryId));

            app.MapPost(APIs.AddVehicleInspection, (VehicleInspectionDataModel r) =>
            {
                if (Vehicle(r.VehicleId) == null) return Fail("No such vehicle.", 404);
                r.Id = NewId();
                inspections.Add(r);
                return Ok("Inspection added.", r.Id);
            });
            app.MapDelete(APIs.DelVehicleInspection, (int id) => inspections.RemoveAll(i => i.Id == id) > 0 ? Ok("Inspection deleted.") : Fail("No such inspection.", 404));
            app.MapPost(APIs.AddVehicleInspectionImage, (HttpRequest req) => AddFile(req, "inspection", Const.Folders.gallery, "VehicleId", id => Vehicle(id) != null));
            app.MapGet(APIs.GetVehicleInspectionImage, (int vehicleId) => Done(new GetVehicleInspectionImagesResModel { data = Files("inspection", vehicleId) }));
            app.MapDelete(APIs.DelVehicleInspectionImage, (int id) => DelFile("inspection", id));
        }

        VehicleDataModel Detail(VehicleDataModel vehicle)
        {
            var v = Clone(vehicle);
            v.Cities = vehicleCities.Where(c => c.VehicleId == v.VehicleId).ToList();
            v.Facilities = Grouped(vehicleFacilities, v.VehicleId);
            v.Inspections = inspections.Where(i => i.VehicleId == v.VehicleId).ToList();
            return v;
        }

        GetVehiclesResModel Vehicles(IEnumerable<VehicleDataModel> found, GetRoomsReqModel r)
        {
            var (page, total) = Page(found, r);
            return Done(new GetVehiclesResModel { pageNo = r.pageNo, pageSize = r.pageSize, totalCount = total, data = page });
        }
    }
}
