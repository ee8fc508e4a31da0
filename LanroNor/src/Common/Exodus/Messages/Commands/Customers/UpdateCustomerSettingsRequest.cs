/*
 * Immutable command carrying edited customer settings plus who made the change and when. All three
 * values are fixed at construction, and the reply is an OkResponse.
 */
using System;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Commands.Customers
{
    public class UpdateCustomerSettingsRequest : Request<OkResponse>
    {
        public EditCustomerSettingsDTO EditCustomerSettingsDto { get; }
        public int UpdatedById { get; }
        public DateTime UpdatedDate { get; }

        public UpdateCustomerSettingsRequest(EditCustomerSettingsDTO editCustomerSettingsDto, int updatedById, DateTime updatedDate)
        {
            EditCustomerSettingsDto = editCustomerSettingsDto;
            UpdatedById = updatedById;
            UpdatedDate = updatedDate;
        }
    }
}
