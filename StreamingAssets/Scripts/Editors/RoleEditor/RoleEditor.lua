-- The role editor's entry script: RoleEditor calls init once and update every frame.
frames = 0

function init(editor)
    RoleEditor = { editor = editor }
    print("Role editor Lua started")
end

function update()
    frames = frames + 1
end
