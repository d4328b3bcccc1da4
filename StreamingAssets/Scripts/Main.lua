-- The game's entry script: MainLua calls init once, update every frame, logMessageReceived for
-- each log message and closeSocket when it is destroyed.
frames = 0

function init(main, encrypted, encryptKey)
    Main = { main = main, encrypted = encrypted, encryptKey = encryptKey }
    print("Lua started, encrypted: " .. tostring(encrypted))
end

function update()
    frames = frames + 1
end

function logMessageReceived(logString, stackTrace, logType)
    lastLog = { message = logString, stackTrace = stackTrace, type = logType }
end

function closeSocket()
    print("closeSocket")
end
