/*
 * Declares the generic HTTP calls, each taking a request path and returning the reply wrapped in
 * ServiceBaseResModel.
 */
using BookingApp.Common.Entities.ResModels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace BookingApp.Services.Contracts
{
    public interface IHttpService
    {
        Task<ServiceBaseResModel<R>> Get<R>(string uri);
        Task<ServiceBaseResModel<R>> Post<R>(object root, string uri);
        Task<ServiceBaseResModel<R>> Delete<R>(string uri);
    }
}
