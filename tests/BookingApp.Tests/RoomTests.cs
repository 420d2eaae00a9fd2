/*
 * Drives the room endpoints end to end: create, read back, list, edit, verify, delete, and the
 * linked facilities, nearby places and gallery files. Every test starts from a new room made by
 * NewRoom, whose id comes back as text in ExtraMessage. Read then fetches the full detail record
 * for that id. All classes in the "api" collection share one signed-in fixture and one running
 * API. Records therefore pile up across tests, so the list checks scope their queries to a user
 * created for that test.
 */
using BookingApp.Common.Entities.Dtos.User;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingWebApp.Common.Entities.Dtos.Room;
using BookingWebApp.Common.Entities.ReqModels.Room;
using BookingWebApp.Common.Entities.ReqModels.User;

namespace BookingApp.Tests
{
    [Collection("api")]
    public class RoomTests
    {
        readonly SignedIn api;
        public RoomTests(SignedIn api) => this.api = api;

        /// <summary>
        /// Creates a room with fixed basic, capacity and bed data and returns its new id parsed
        /// from ExtraMessage. An owner or franchise of 0 is passed through unchanged; the read-back
        /// test expects an owner of 0 to end up as the signed-in account.
        /// </summary>
        async Task<int> NewRoom(int owner = 0, int franchise = 0)
        {
            var req = new CreateRoomBasicReqModel
            {
                RoomBasicInfo = new RoomViewModel { RoomType = "Suite", RoomSize = 30, PricePerNight = 99.5m, OwnerId = owner, Franchise = franchise },
                RoomCapacity = new RoomCapacityViewModel { Adult = 2, Children = 1 },
                RoomBedDetails = new RoomBedViewModel { DoubleBed = 1, Washroom = 1 },
            };
            return int.Parse((await api.Rooms.CreateRoom(req)).model!.ExtraMessage);
        }

        /// <summary>
        /// Single() makes the read fail unless the API returns exactly one detail record for the
        /// id.
        /// </summary>
        async Task<RoomDetailViewModel> Read(int id) => (await api.Rooms.getRoomByRoomId(id)).model!.data!.Single();

        [Fact]
        public async Task CreateRoom_reads_back_whole()
        {
            var room = await Read(await NewRoom());
            // The names are expected to be "Owner" because that is the name the fixture registers
            // for the signed-in account.
            Assert.Equal(("Suite", 99.5m, api.Account.UserId, "Owner", "Owner"), (room.RoomBasicInfo.RoomType, room.RoomBasicInfo.PricePerNight, room.RoomBasicInfo.OwnerId, room.RoomBasicInfo.OwnerName, room.RoomBasicInfo.CreatedByName));
            Assert.Equal((2, 1), (room.RoomCapacity.Adult, room.RoomBedDetails.DoubleBed));
            Assert.Equal(api.Account.MediaBaseurl, room.MediaBaseurl);
            // An empty create request, with no basic info, capacity or beds, is expected to be
            // rejected.
            Assert.False((await api.Rooms.CreateRoom(new CreateRoomBasicReqModel())).model!.Status);
            Assert.False((await api.Rooms.getRoomByRoomId(-1)).model!.Status);
        }

        [Fact]
        public async Task Rooms_are_listed_by_owner_and_franchise()
        {
            var owner = await api.NewUser("roomowner");
            // The first two rooms name the new user as both owner and franchise; the third sets
            // only the owner.
            var ids = new[] { await NewRoom(owner, owner), await NewRoom(owner, owner), await NewRoom(owner) };
            var page2 = (await api.Rooms.getRoomByOwner(new GetRoomsReqModel { ownedBy = owner, pageNo = 2, pageSize = 2 })).model!;
            // Three rooms with a page size of 2 give page 1 = rooms 0 and 1 and page 2 = room 2
            // alone, while totalCount still reports all 3.
            Assert.Equal((3, ids[2]), (page2.totalCount, page2.data!.Single().RoomId));
            var toVerify = (await api.Rooms.getRoomForFranchiseVerfication(new GetRoomsReqModel { ownedBy = owner, pageNo = 1, pageSize = 10 })).model!;
            // Only the two rooms whose franchise is this user should wait for franchise
            // verification, listed in creation order.
            Assert.Equal(ids[..2], toVerify.data!.Select(r => r.RoomId));
        }

        [Fact]
        public async Task Room_edits_show_in_the_read()
        {
            var id = await NewRoom();
            // An address is created for the signed-in account so its id can be attached to the
            // room further down.
            var address = int.Parse((await api.Users.createAddress(new AddressViewModel { AddressTitle = "Seaside", AdressDetail = "3 Beach Rd" })).model!.ExtraMessage);
            await api.Rooms.updateRoomBasicInfo(new RoomBasicInfoUpdateReqModel { RoomId = id, RoomType = "Single", RoomSize = 12, PricePerNight = 40m });
            await api.Rooms.updateRoomCapacity(new RoomCapacityViewModel { RoomId = id, Adult = 1 });
            await api.Rooms.updateRoomBedAndBath(new RoomBedViewModel { RoomId = id, SingleBed = 1, BedType = "Twin" });
            await api.Rooms.updateRoomPolicy(new RoomPolicyUpdateReqModel { RoomId = id, CheckIn = "14:00", PetsAllowed = true });
            Assert.True((await api.Rooms.updateRoomAddress(id, address)).model!.Status);

            var room = await Read(id);
            Assert.Equal(("Single", 12, 40m, "14:00", true), (room.RoomBasicInfo.RoomType, room.RoomBasicInfo.RoomSize, room.RoomBasicInfo.PricePerNight, room.RoomBasicInfo.CheckIn, room.RoomBasicInfo.PetsAllowed));
            // The bed update sent only SingleBed, yet DoubleBed reads back as 0. The test
            // therefore expects a bed update to replace the whole bed record, not merge it.
            Assert.Equal((1, 0, "Twin"), (room.RoomCapacity.Adult, room.RoomBedDetails.DoubleBed, room.RoomBedDetails.BedType));
            Assert.Equal("Seaside", room.RoomBasicInfo.UserAddress!.Single().AddressTitle);
            Assert.False((await api.Rooms.updateRoomCapacity(new RoomCapacityViewModel { RoomId = -1 })).model!.Status);
            // Attaching an address id that does not exist is expected to fail.
            Assert.False((await api.Rooms.updateRoomAddress(id, -1)).model!.Status);
        }

        [Fact]
        public async Task Verified_room_leaves_the_verification_list()
        {
            var franchise = await api.NewUser("roomfranchise");
            var id = await NewRoom(0, franchise);
            // The two flags set IsVerified to true and IsActive to false, as the read below
            // confirms.
            Assert.True((await api.Rooms.updateRoomStatus(id, true, false)).model!.Status);
            var room = await Read(id);
            Assert.Equal((true, false), (room.RoomBasicInfo.IsVerified, room.RoomBasicInfo.IsActive));
            // After verification the room is expected to leave its franchise's pending list, so
            // the list is empty.
            Assert.Empty((await api.Rooms.getRoomForFranchiseVerfication(new GetRoomsReqModel { ownedBy = franchise, pageNo = 1, pageSize = 10 })).model!.data!);
        }

        [Fact]
        public async Task Deleted_room_is_gone()
        {
            var owner = await api.NewUser("roomdeleter");
            var id = await NewRoom(owner);
            Assert.True((await api.Rooms.delRoom(id)).model!.Status);
            Assert.False((await api.Rooms.getRoomByRoomId(id)).model!.Status);
            Assert.Equal(0, (await api.Rooms.getRoomByOwner(new GetRoomsReqModel { ownedBy = owner, pageNo = 1, pageSize = 10 })).model!.totalCount);
            // Deleting the same room a second time is expected to fail, because it no longer
            // exists.
            Assert.False((await api.Rooms.delRoom(id)).model!.Status);
        }

        [Fact]
        public async Task Room_facilities_are_linked_flagged_and_removed()
        {
            var id = await NewRoom();
            var remaining = (await api.Rooms.getRoomRemainingFacilitiesByCat(id, 1)).model!.data!;
            // A null facility list is expected to link nothing. The check below relies on this,
            // since only the two facilities sent next are missing from the remaining list.
            await api.Rooms.AddRoomRemaingFacilitiesByCat(new AddRemainingRoomFacByCat { RoomId = id, CatId = 1, Facilities = null });
            await api.Rooms.AddRoomRemaingFacilitiesByCat(new AddRemainingRoomFacByCat { RoomId = id, CatId = 1, Facilities = remaining.Take(2).Select(f => f.FacilityId).ToList() });
            Assert.Equal(remaining.Skip(2).Select(f => f.FacilityId), (await api.Rooms.getRoomRemainingFacilitiesByCat(id, 1)).model!.data!.Select(f => f.FacilityId));

            // All linked facilities fall in category 1, so they are expected to come back as a
            // single category group.
            var linked = (await api.Rooms.getRoomFacilities(id)).model!.data!.Single();
            Assert.Equal(1, linked.CatId);
            // Linked and remaining entries are compared by name and charge flag, not by id.
            Assert.Equal(remaining.Take(2).Select(f => (f.Facility, f.AdditionalCharges)), linked.Facilities!.Select(f => (f.Facility, f.AdditionalCharges)));
            var link = linked.Facilities![0];
            // The id passed here is the link's FacilityId as returned by getRoomFacilities. The
            // charge flag is flipped and then checked through the full room read.
            await api.Rooms.updateFacilityAdditionalCharges(new UpdateFacChargesReqModel { FacilityId = link.FacilityId, AdditionalCharges = !link.AdditionalCharges });
            Assert.Equal(!link.AdditionalCharges, (await Read(id)).RoomFacilities.Single().Facilities![0].AdditionalCharges);

            Assert.True((await api.Rooms.delFacility(link.FacilityId)).model!.Status);
            // Once removed, the facility is expected back in the category's remaining list. It is
            // matched by name because the link id and the catalogue id need not agree.
            Assert.Contains((await api.Rooms.getRoomRemainingFacilitiesByCat(id, 1)).model!.data!, f => f.Facility == link.Facility);
        }

        [Fact]
        public async Task Nearby_places_are_added_listed_and_deleted()
        {
            var id = await NewRoom();
            var place = int.Parse((await api.Rooms.createRoomNearbyPlace(new RoomNearbyPlaceViewModel { RoomId = id, PlaceName = "Museum", Distance = 1.5m })).model!.ExtraMessage);
            var list = (await api.Rooms.getRoomNearbyPlaces(id)).model!;
            // The nearby-place list comes back paged; with one place it reports page 1 and a total
            // of 1.
            Assert.Equal((1, 1, "Museum", 1.5m), (list.pageNo, list.totalCount, list.data!.Single().PlaceName, list.data!.Single().Distance));
            // An empty place name is expected to be rejected.
            Assert.False((await api.Rooms.createRoomNearbyPlace(new RoomNearbyPlaceViewModel { RoomId = id, PlaceName = "" })).model!.Status);
            // A room id that does not exist is expected to be rejected.
            Assert.False((await api.Rooms.createRoomNearbyPlace(new RoomNearbyPlaceViewModel { RoomId = -1, PlaceName = "Park" })).model!.Status);

            Assert.True((await api.Rooms.delRoomNearbyPlace(place)).model!.Status);
            Assert.Empty((await Read(id)).RoomNearbyPlaces);
        }

        [Fact]
        public async Task Room_gallery_upload_reads_back_and_deletes()
        {
            var id = await NewRoom();
            // For room gallery uploads, UserId carries the room id.
            await api.Rooms.AddRoomGallery(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 5, 6, 7 }), v_doc_type = "photo", UserId = id });
            var file = (await api.Rooms.getRoomGallery(id)).model!.data.Single();
            // The uploaded bytes must be served back unchanged from the media URL.
            Assert.Equal(new byte[] { 5, 6, 7 }, await api.Media(file.Filepath));
            Assert.Equal(file.Id, (await Read(id)).RoomGalleries.Single().Id);
            Assert.False((await api.Rooms.AddRoomGallery(new VerifyMerchantReqModel { File = SignedIn.File(new byte[] { 1 }), v_doc_type = "photo", UserId = -1 })).model!.Status);

            // Deletion takes both the file id and the signed-in account id.
            Assert.True((await api.Rooms.delRoomGallery(file.Id, api.Account.UserId)).model!.Status);
            Assert.Empty((await api.Rooms.getRoomGallery(id)).model!.data);
        }
    }
}
