// Stand-in for the remote booking API: the api/Room endpoints, and the facility links that rooms and vehicles share.
using BookingApp.Common.Const;
using BookingApp.Common.Entities.ResModels;
using BookingApp.Common.Entities.ResModels.user;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingWebApp.Common.Entities.Dtos.Room;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ResModels.Room;

namespace BookingApi
{
    public partial class StandIn
    {
        readonly List<RoomDetailViewModel> rooms = new();
        readonly List<RoomNearbyPlaceViewModel> nearby = new();
        readonly List<RoomFacilityViewModel> roomFacilities = new();

        RoomDetailViewModel? Room(int id) => rooms.FirstOrDefault(r => r.RoomBasicInfo.RoomId == id);

        void MapRooms(WebApplication app)
        {
            app.MapPost(APIs.createRoom, (CreateRoomBasicReqModel r, HttpContext c) =>
            {
                if (r.RoomBasicInfo is not { } basic) return Fail("RoomBasicInfo is required.");
                basic.RoomId = NewId();
                basic.OwnerId = basic.OwnerId == 0 ? Me(c) : basic.OwnerId;
                basic.CreatedBy = Me(c);
                basic.CreatedAt = basic.ModifiedAt = DateTime.Now;
                rooms.Add(new RoomDetailViewModel { RoomBasicInfo = basic, RoomCapacity = r.RoomCapacity ?? new(), RoomBedDetails = r.RoomBedDetails ?? new() });
                rooms[^1].RoomCapacity.RoomId = rooms[^1].RoomBedDetails.RoomId = basic.RoomId;
                return Ok("Room created.", basic.RoomId);
            });
            app.MapGet(APIs.getRoomByRoomId, (int roomId, HttpContext c) =>
                Room(roomId) is { } room ? Done(new GetRoomDetailResModel { data = new() { Detail(room, c) } }) : Fail("No such room.", 404));
            app.MapPost(APIs.getRoomByOwner, (GetRoomsReqModel r) => Rooms(rooms.Where(x => x.RoomBasicInfo.OwnerId == r.ownedBy), r));
            app.MapPost(APIs.getRoomForFranchiseVerfication, (GetRoomsReqModel r) =>
                Rooms(rooms.Where(x => x.RoomBasicInfo.Franchise == r.ownedBy && !x.RoomBasicInfo.IsVerified), r));

            app.MapPost(APIs.updateRoomBasicInfo, (RoomBasicInfoUpdateReqModel r) => EditRoom(r.RoomId, x => Copy(r, x.RoomBasicInfo)));
            app.MapPost(APIs.updateRoomPolicy, (RoomPolicyUpdateReqModel r) => EditRoom(r.RoomId, x => Copy(r, x.RoomBasicInfo)));
            app.MapPost(APIs.updateRoomCapacity, (RoomCapacityViewModel r) => EditRoom(r.RoomId, x => x.RoomCapacity = r));
            app.MapPost(APIs.updateRoomBedAndBath, (RoomBedViewModel r) => EditRoom(r.RoomId, x => x.RoomBedDetails = r));
            app.MapGet(APIs.updateRoomAddress, (int roomId, int addressId) => addresses.Any(a => a.AddressId == addressId)
                ? EditRoom(roomId, x => x.RoomBasicInfo.RoomAddress = addressId) : Fail("No such address.", 404));
            app.MapGet(APIs.updateRoomStatus, (int roomId, bool status, bool isActivated) =>
                EditRoom(roomId, x => { x.RoomBasicInfo.IsVerified = status; x.RoomBasicInfo.IsActive = isActivated; }));
            app.MapDelete(APIs.delRoom, (int roomId) => rooms.RemoveAll(x => x.RoomBasicInfo.RoomId == roomId) > 0 ? Ok("Room deleted.") : Fail("No such room.", 404));

            app.MapGet(APIs.getRoomRemainingFacilitiesByCat, (int roomId, int catId) =>
                Done(new GetRoomRemainingFacilitiesResModel { data = Remaining(roomFacilities, roomId, catId) }));
            app.MapPost(APIs.AddRoomRemaingFacilitiesByCat, (AddRemainingRoomFacByCat r) =>
                Room(r.RoomId) == null ? Fail("No such room.", 404) : AddFacilities(roomFacilities, r.RoomId, r.CatId, r.Facilities));
            app.MapGet(APIs.getRoomFacilities, (int roomId) => Done(new GetRoomFacilitiesResModel { data = Grouped(roomFacilities, roomId) }));
            app.MapPost(APIs.updateFacilityAdditionalCharges, (UpdateFacChargesReqModel r) =>
                Change(roomFacilities.FirstOrDefault(l => l.Id == r.FacilityId), l => l.AdditionalCharges = r.AdditionalCharges, "facility"));
            app.MapDelete(APIs.delRoomFacility, (int facilityId) =>
                roomFacilities.RemoveAll(l => l.Id == facilityId) > 0 ? Ok("Facility removed.") : Fail("No such facility.", 404));

            app.MapPost(APIs.createRoomNearbyPlace, (RoomNearbyPlaceViewModel r) =>
            {
                if (Room(r.RoomId) == null) return Fail("No such room.", 404);
                if (string.IsNullOrEmpty(r.PlaceName)) return Fail("PlaceName is required.");
                r.NearyId = NewId();
                nearby.Add(r);
                return Ok("Nearby place added.", r.NearyId);
            });
            app.MapGet(APIs.getRoomNearbyPlaces, (int roomId) =>
            {
                var places = nearby.Where(p => p.RoomId == roomId).ToList();
                return Done(new GetRoomNearbyPlacesResModel { pageNo = 1, pageSize = places.Count, totalCount = places.Count, data = places });
            });
            app.MapDelete(APIs.delRoomNearbyPlace, (int nearbyId) =>
                nearby.RemoveAll(p => p.NearyId == nearbyId) > 0 ? Ok("Nearby place deleted.") : Fail("No such nearby place.", 404));

            app.MapPost(APIs.AddRoomGallery, (HttpRequest req) => AddFile(req, "room", Const.Folders.gallery, "UserId", id => Room(id) != null));
            app.MapGet(APIs.GetRoomGallery, (int id) => Done(new GetMerchantGalleryResModel { data = Files("room", id) }));
            app.MapDelete(APIs.delRoomGallery, (int galleryId) => DelFile("room", galleryId));
        }

        RoomDetailViewModel Detail(RoomDetailViewModel room, HttpContext c)
        {
            var basic = Clone(room.RoomBasicInfo);
            basic.OwnerName = User(basic.OwnerId)?.Name;
            basic.CreatedByName = User(basic.CreatedBy)?.Name;
            basic.UserAddress = addresses.Where(a => basic.RoomAddress != 0 && a.AddressId == basic.RoomAddress).ToList();
            return new RoomDetailViewModel
            {
                RoomBasicInfo = basic, RoomCapacity = room.RoomCapacity, RoomBedDetails = room.RoomBedDetails,
                RoomFacilities = Grouped(roomFacilities, basic.RoomId), RoomNearbyPlaces = nearby.Where(p => p.RoomId == basic.RoomId).ToList(),
                RoomGalleries = Files("room", basic.RoomId), MediaBaseurl = MediaBaseurl(c),
            };
        }

        GetRoomsResModel Rooms(IEnumerable<RoomDetailViewModel> found, GetRoomsReqModel r)
        {
            var (page, total) = Page(found.Select(x => x.RoomBasicInfo), r);
            return Done(new GetRoomsResModel { pageNo = r.pageNo, pageSize = r.pageSize, totalCount = total, data = page });
        }

        /// <summary>
        /// Applies change to item, or refuses when there is no such item.
        /// </summary>
        static BaseResponseModel Change<T>(T? item, Action<T> change, string what) where T : class
        {
            if (item == null) return Fail("No such " + what + ".", 404);
            change(item);
            return Ok("The " + what + " is updated.");
        }

        BaseResponseModel EditRoom(int id, Action<RoomDetailViewModel> change) =>
            Change(Room(id), x => { change(x); x.RoomBasicInfo.ModifiedAt = DateTime.Now; }, "room");

        // Facility links of rooms and vehicles alike: RoomId holds the room's or the vehicle's id.
        List<FacilityViewModel> Remaining(List<RoomFacilityViewModel> links, int owner, int cat) =>
            facilities.Where(f => f.cat == cat && !links.Any(l => l.RoomId == owner && l.FacilityId == f.facility.FacilityId)).Select(f => f.facility).ToList();

        BaseResponseModel AddFacilities(List<RoomFacilityViewModel> links, int owner, int cat, List<int>? ids)
        {
            foreach (var f in Remaining(links, owner, cat).Where(f => ids?.Contains(f.FacilityId) == true))
                links.Add(new RoomFacilityViewModel { Id = NewId(), RoomId = owner, CatId = cat, FacilityId = f.FacilityId, AdditionalCharges = f.AdditionalCharges });
            return Ok("Facilities added.");
        }

        List<CategoryWithFacilitiesViewModel> Grouped(List<RoomFacilityViewModel> links, int owner) => facilityCats
            .Select(c => new CategoryWithFacilitiesViewModel
            {
                CatId = c.FacilityTypeId, FacilityTypeId = c.FacilityTypeId, FacilityType = c.FacilityType, TypeIcon = c.TypeIcon, IsActive = c.IsActive,
                Facilities = links.Where(l => l.RoomId == owner && l.CatId == c.FacilityTypeId)
                    .Select(l =>
                    {
                        var f = facilities.First(x => x.facility.FacilityId == l.FacilityId).facility;
                        return new FacilityViewModel { FacilityId = l.Id, Facility = f.Facility, Icon = f.Icon, AdditionalCharges = l.AdditionalCharges };
                    })
                    .ToList(),
            })
            .Where(c => c.Facilities!.Count > 0).ToList();
    }
}
