// The texts the grid shows.
var SDXLanguages = {
    DragHere: 'Drag Here...',
    Remove: ' x',
    Search: 'Search ',
    AllFields: 'All Fields',
    Add: 'Add',
    Edit: 'Edit',
    Delete: 'Delete',
    Save: 'Save',
    Saving: 'Saving...',
    NoChanges: 'No changes to save.',
    SaveFailed: 'Save failed: ',
    Previous: '<< Previous',
    Next: 'Next >>',
    Ok: 'OK',
    Cancel: 'Cancel'
};
