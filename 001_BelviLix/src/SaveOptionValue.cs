/*
 * An async callback taking an additional-field setting type and its new flag, returning
 * Task<bool>.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix
{
    public delegate Task<bool> SaveOptionValue(AdditionalFieldsSettingsType type, bool newValue);
}
