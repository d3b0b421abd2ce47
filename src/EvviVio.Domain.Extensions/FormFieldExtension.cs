/*
 * Translates form field records between the database model and the messaging layer. ToDataMessage
 * turns a stored FormField into a data message, and the two ToDatabase overloads build a new
 * FormField from a create or update message. Every value is copied across unchanged.
 */
using EvviVio.Messages.FormField;
using EvviVio.Model.Database;

namespace EvviVio.Domain.Extensions
{
    public static class FormFieldExtension
    {
        public static FormFieldDataMessage ToDataMessage(this FormField formField) => new FormFieldDataMessage
        {
            Id = formField.Id,
            ServerId = formField.ServerId,
            DisplayName = formField.DisplayName,
            FormFieldId = formField.FormFieldId,
            CanEdit = formField.CanEdit,
            Description = formField.Description,
            IsActive = formField.IsActive
        };

        /// <summary>
        /// Id stays unassigned here, unlike in the update overload below, so the entity keeps its
        /// type's default Id.
        /// </summary>
        public static FormField ToDatabase(this CreateFormFieldMessage message) => new FormField()
        {
            ServerId = message.ServerId,
            DisplayName = message.DisplayName,
            FormFieldId = message.FormFieldId,
            CanEdit = message.CanEdit,
            Description = message.Description,
            IsActive = message.IsActive
        };

        /// <summary>
        /// Only this overload copies the message Id onto the entity.
        /// </summary>
        public static FormField ToDatabase(this UpdateFormFieldMessage message) => new FormField
        {
            Id = message.Id,
            ServerId = message.ServerId,
            DisplayName = message.DisplayName,
            FormFieldId = message.FormFieldId,
            CanEdit = message.CanEdit,
            Description = message.Description,
            IsActive = message.IsActive
        };
    }
}
